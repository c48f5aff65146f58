using System;
using System.Windows.Forms;

namespace sfvcoloredit
{
	/// <summary>
	/// The fine grain edit that a right click on a row opens: the row's colour as its four floats
	/// R, G, B, A, each 0..1. Each change goes back through Form1.UpdateFineGrainColor.
	/// </summary>
	public partial class FineGrain : Form
	{
		private float[] colorRGBA = new float[4];
		private bool loading;

		public FineGrain()
		{
			InitializeComponent();
		}

		public void SetColors(ref float[] colorRGBA)
		{
			this.colorRGBA = (float[])colorRGBA.Clone();
			// Loading the values writes nothing back to the palette.
			loading = true;
			nudR.Value = (decimal)colorRGBA[0];
			nudG.Value = (decimal)colorRGBA[1];
			nudB.Value = (decimal)colorRGBA[2];
			nudA.Value = (decimal)colorRGBA[3];
			loading = false;
		}

		void nud_ValueChanged(object sender, EventArgs e)
		{
			if (loading) return;
			NumericUpDown[] nuds = { nudR, nudG, nudB, nudA };
			colorRGBA[Array.IndexOf(nuds, sender)] = (float)(sender as NumericUpDown).Value;
			(Application.OpenForms["Form1"] as Form1).UpdateFineGrainColor(ref colorRGBA);
		}

		void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
