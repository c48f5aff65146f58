/*
 * A Windows Forms editor for colors stored in a binary file. LoadFile scans the bytes for a marker
 * pattern and hands each match's block of ten 16-byte color slots to the shared ColorFile, which
 * groups them by name as PaletteItem objects. Choosing a palette in cbPalette rebuilds the
 * owner-drawn list from that slot of each item. Edits made with the color dialog or the FineGrain
 * dialog are written back into the item's slot. Save copies every item's bytes back into fileData
 * at its recorded offset after making a numbered backup. The static cf, fileData and filePath are
 * shared by every handler, and Init resets them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace sfvcoloredit
{
	public partial class Form1 : Form
	{
		private Point margin = new Point(12,12);
		/// <summary>
		/// Point(20) sets both X and Y to 20, but only X is used, as the width of the color swatch
		/// in DrawListBox.
		/// </summary>
		private Point colorPatchSize = new Point(20);
		ColorDialog cdiag = new ColorDialog();
		private string filePath = string.Empty;
		/// <summary>
		/// Holds the byte size of one color: four 4-byte floats (R, G, B, A). Each item holds ten
		/// such slots, so 160 bytes.
		/// </summary>
		public static int color32bSize = 16;
		/// <summary>
		/// Static, so one FineGrain dialog and one ColorFile are shared by all handlers. Init
		/// replaces cf on every load or close.
		/// </summary>
		private static FineGrain fg = new FineGrain();
		private static ColorFile cf = new ColorFile();

		public Form1()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			fg.StartPosition = FormStartPosition.CenterParent;
			this.Resize += new EventHandler(this.FormResize);
			// Runs the layout once before the form is first shown, so the controls are placed
			// without waiting for a resize.
			FormResize(null, new EventArgs());
			lbItems.DrawItem += new DrawItemEventHandler(DrawListBox);
			lbItems.MouseDown += new MouseEventHandler(FineGrainEdit);
			// Typing a path and picking one from the file dialog both load the file through this
			// one handler.
			tbFile.TextChanged += OpenFilePath;
			cdiag.FullOpen = true;
			cdiag.AnyColor = true;
			cdiag.SolidColorOnly = false;
		}

		private void Init(bool resetPath)
		{
			fileData = null;
			filePath = string.Empty;
			cf = new ColorFile();
			lbItems.Items.Clear();
			// The handler is detached while the selection is cleared, so clearing it does not
			// rebuild the list.
			cbPalette.SelectedIndexChanged -= cbPalette_SelectedIndexChanged;
			cbPalette.SelectedIndex = -1;
			cbCopyFrom.SelectedIndex = -1;
			// Only Close passes true. The emptied text fires OpenFilePath, which finds no file and
			// leaves the text and filePath empty.
			if (resetPath) tbFile.Text = string.Empty;
			cbPalette.SelectedIndexChanged += cbPalette_SelectedIndexChanged;
		}

		private void DrawListBox(object sender, DrawItemEventArgs e)
		{
			ListItemColor lic = (lbItems.Items[e.Index] as ListItemColor);
			e.DrawBackground();
			Rectangle rect = e.Bounds;
			rect.Width = colorPatchSize.X;
			using (SolidBrush brush = new SolidBrush(lic.colorARGB))
				e.Graphics.FillRectangle(brush, rect);

			rect.X = rect.Width;
			rect.Width = e.Bounds.Width - rect.X;
			e.Graphics.DrawString(lic.GetHexStr(), e.Font, Brushes.Black, rect, StringFormat.GenericDefault);
		}

		/// <summary>
		/// Top controls hang from the right edge, and bottom controls keep their X but move to the
		/// bottom edge. The order matters: btnFile is placed from btnClose, and tbFile's width from
		/// btnFile. lbItems' height uses cbPalette's new Y, so cbPalette moves first.
		/// </summary>
		public void FormResize(object sender, EventArgs e)
		{
			//top
			tbFile.Location = margin;
			btnClose.Location = new Point(ClientRectangle.Right - btnClose.Width - margin.X, margin.Y - 2);
			btnFile.Location = new Point(btnClose.Location.X - btnFile.Width - margin.X, margin.Y - 2);
			tbFile.Width = btnFile.Location.X - margin.X - 2;
			lbItems.Location = new Point(margin.X, tbFile.Bottom + margin.Y);
			lbItems.Width = ClientRectangle.Right - margin.X * 2;
			lbItems.Invalidate();
			//bottom
			cbPalette.Location = new Point(cbPalette.Location.X, ClientRectangle.Bottom - margin.Y - cbPalette.Height);
			btnSaveAs.Location = new Point(btnSaveAs.Location.X, ClientRectangle.Bottom - margin.Y - btnSaveAs.Height);
			btnSet.Location = new Point(btnSet.Location.X, ClientRectangle.Bottom - margin.Y - btnSet.Height);
			lbItems.Height = cbPalette.Location.Y - margin.Y - lbItems.Location.Y;
			cbCopyFrom.Location = new Point(cbCopyFrom.Location.X, ClientRectangle.Bottom - margin.Y - cbCopyFrom.Height);
			btnCopy.Location = new Point(btnCopy.Location.X, ClientRectangle.Bottom - margin.Y - btnCopy.Height);
			btnSwap.Location = new Point(btnSwap.Location.X, ClientRectangle.Bottom - margin.Y - btnSwap.Height);
		}

		private void FineGrainEdit(object sender, MouseEventArgs e)
		{
			// IndexFromPoint gives -1 below the last row, so a click on empty space selects
			// nothing and returns.
			lbItems.SelectedIndex = lbItems.IndexFromPoint(e.X, e.Y);
			if (lbItems.SelectedIndex < 0) return;
			switch (e.Button)
			{
				case MouseButtons.Right:
					OpenFineGrainEdit();
					break;
				case MouseButtons.Left:
					OpenColorDialog(lbItems, new System.EventArgs());
					break;
			}
		}

		private void OpenFineGrainEdit()
		{
			ListItemColor lic = (lbItems.SelectedItem as ListItemColor);
			// The selected item's float array is passed by reference to the dialog before it is
			// shown modally.
			fg.SetColors(ref lic.fcolorRGBA);
			fg.DesktopLocation = new Point(0,0);
			fg.ShowDialog();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			ListItemColor lic = new ListItemColor(Color.Red);
			lbItems.Items.Add(lic);
		}

		/// <summary>
		/// For an existing path, state is reset without touching the text, because setting it again
		/// would re-enter this handler. For any other path, the text is cleared; the second run
		/// sees the same empty text and stops.
		/// </summary>
		private void OpenFilePath(object sender, EventArgs e)
		{
			string s = (sender as TextBox).Text;
			if (File.Exists(s))
			{
				Init(false);
				filePath = s;
				LoadFile(filePath);
			}
			else (sender as TextBox).Text = filePath= string.Empty;
		}

		private void OpenColorDialog(object sender, EventArgs e)
		{
			ListItemColor lic = (lbItems.SelectedItem as ListItemColor);
			cdiag.Color = lic.colorARGB;
			if( customColors != null && customColors.Length > 0)
				Array.Copy(customColors, cdiag.CustomColors, customColors.Length);
			if (cdiag.ShowDialog() == DialogResult.OK)
			{
				lic.UpdateColor(cdiag.Color);
				// The palette entry is found by item name, and the new 16 bytes go into the slot
				// of the palette now selected.
				cf.AddColorToPalette(cbPalette.SelectedIndex, lic.name, lic.hexColor);
				lbItems.Invalidate();
			}
			// Runs on both OK and Cancel, so the dialog's custom colors are kept for the next
			// opening.
			customColors = new int[cdiag.CustomColors.Length];
			Array.Copy(cdiag.CustomColors, customColors, cdiag.CustomColors.Length);
		}

		/// <summary>
		/// Same path as the color dialog, but fed from float RGBA values: it updates the item's
		/// bytes and swatch, stores the bytes in the current slot, and redraws.
		/// </summary>
		public void UpdateFineGrainColor(ref float[] colorRGBA)
		{
			ListItemColor lic = (lbItems.SelectedItem as ListItemColor);
			lic.CalcFromFloat(ref colorRGBA);
			cf.AddColorToPalette(cbPalette.SelectedIndex, lic.name, lic.hexColor);
			lbItems.Invalidate();
		}

		/// <summary>
		/// Adds one row per PaletteItem, in the order found in the file. For example, index 2
		/// copies colors[32..47], which are then decoded with clamping.
		/// </summary>
		private void SetColorPalette(int index)
		{
			ListItemColor lic;
			foreach (PaletteItem pi in cf.paletteItems)
			{
				lic = new ListItemColor(pi.name);
				pi.GetColor(ref lic, index);
				lic.Calc(true);
				lbItems.Items.Add(lic);
			}
		}
		
		/// <summary>
		/// Re-setting tbFile to the same text raises no event. The loop stops at Length-8, so i+8
		/// stays inside the buffer.
		/// </summary>
		private void LoadFile(string file)
		{
			tbFile.Text = file;
			fileData = File.ReadAllBytes(file);
			int match = 8;
			string itemName = string.Empty;
			//parse through buffer till you find 03 with A4 eight bytes later
			for (int i = 0; i < fileData.Length-match; i++)
			{
				if (fileData[i + match] == 0xA4 && fileData[i] == 0x03)
				{
					// Cleared for each match, so an entry whose name is not found gets an empty
					// name. All such entries then merge into one item.
					itemName = string.Empty;
					//find item strings name
					int nameLength;
					int max = 28;
					int lengthAt;
					for (int j = 0; j < max; j++)
					{
						// Steps back from i-16 over 28 positions. It looks for a nonzero byte
						// followed by three zeros, read as a length whose last counted byte is
						// left out of the name. For i=100, it probes positions 84 down to 57.
						lengthAt = i - 16 - j;
						if (fileData[lengthAt] != 0x00 && fileData[lengthAt + 1] == 0 && fileData[lengthAt + 2] == 0 && fileData[lengthAt+3] == 0)
						{
							nameLength = fileData[lengthAt]-1;
							itemName = System.Text.Encoding.UTF8.GetString(fileData, lengthAt + 4, nameLength);
							break;
						}
					}
					// The color block starts 28 bytes after the match; for i=100 that is offset
					// 128.
					int offset = i + match + 20;
					cf.AddColorBlock(itemName, fileData, offset);
				}
			}
			
			//set to first palette
			cbPalette.SelectedIndex = 0;
		}

		void btnFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog fdiag = new OpenFileDialog();
			fdiag.FileName = "*CustomizeSetting_01.uasset*";
			fdiag.Filter = "UAsset|*.uasset|All Files (*.*)|*.*";
			if (fdiag.ShowDialog() == DialogResult.OK)
			{
				tbFile.Text = fdiag.FileName;
			}
		}

		void cbPalette_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = sender as ComboBox;
			lbItems.Items.Clear();
			SetColorPalette(cb.SelectedIndex);
		}
		
		void btnSaveAs_Click(object sender, EventArgs e)
		{
			if (!File.Exists(filePath)) return;
			// The backup name is the base name plus _oldNN with the same extension. For x.uasset
			// it tries x_old00.uasset, then x_old01.uasset, until a name is free.
			string dirpath = Path.GetDirectoryName(filePath) + "\\" + Path.GetFileNameWithoutExtension(filePath);
			string ext = Path.GetExtension(filePath);
			int cnt = 0;
			string fpath = string.Empty;
			do 
			{
				fpath = string.Format("{0}{1}{2}", dirpath + "_old", cnt.ToString("D2"), ext);
				cnt++;
			} while (File.Exists(fpath));

			File.Copy(filePath, fpath);
			foreach (PaletteItem pi in cf.paletteItems)
			{
				// Only each item's 160 bytes at its stored offset change; the rest of the file is
				// written back as loaded.
				Array.Copy(pi.colors, 0, fileData, pi.offset, pi.colors.Length);
			}
			File.WriteAllBytes(filePath, fileData);
		}
		
		void btnCopy_Click(object sender, EventArgs e)
		{
			if (cbCopyFrom.SelectedIndex < 0 || cbPalette.SelectedIndex < 0) return;
			foreach (PaletteItem pi in cf.paletteItems)
			{
				// For every item, copies the cbCopyFrom slot into the cbPalette slot. Choosing 3
				// and 1 copies bytes 32..47 into 0..15.
				Array.Copy(pi.colors, color32bSize * cbCopyFrom.SelectedIndex, pi.colors, color32bSize * cbPalette.SelectedIndex, color32bSize);
			}
			lbItems.Items.Clear();
			SetColorPalette(cbCopyFrom.SelectedIndex);
		}
		
		void btnEdit_Click(object sender, EventArgs e)
		{
			OpenFineGrainEdit();
		}
		
		void btnClose_Click(object sender, EventArgs e)
		{
			Init(true);
		}
		
		void btnSet_Click(object sender, EventArgs e)
		{
			// Works only on palettes 3 to 10 (index 2 and up). It swaps the chosen slot with slot
			// 0, and the list then shows what slot 0 held.
			if (cbPalette.SelectedIndex < 2) return;
			SwapColors(0, cbPalette.SelectedIndex);
			lbItems.Items.Clear();
			SetColorPalette(cbPalette.SelectedIndex);
		}

		/// <summary>
		/// XOR swap of two 16-byte slots in every item. It needs different indices, because m == k
		/// would zero the bytes; btnSet's check makes sure of that.
		/// </summary>
		void SwapColors(int indexfirst, int indexsecond)
		{
			int ns = color32bSize * indexfirst;
			int os = color32bSize * indexsecond;
			for (int j = 0; j < cf.paletteItems.Count; j++)
			{
				for (int i = 0; i < color32bSize; i++)
				{
					int m = ns + i;
					int k = os + i;
					cf.paletteItems[j].colors[m] ^= cf.paletteItems[j].colors[k];
					cf.paletteItems[j].colors[k] ^= cf.paletteItems[j].colors[m];
					cf.paletteItems[j].colors[m] ^= cf.paletteItems[j].colors[k];
				}
			}
		}
		
		void btnSwap_Click(object sender, EventArgs e)
		{
			// The equal-slot check keeps both slots in place when they are the same.
			if (cbPalette.SelectedIndex < 0 || cbCopyFrom.SelectedIndex < 0 || cbPalette.SelectedIndex == cbCopyFrom.SelectedIndex) return;
			for (int i = 0; i < cf.paletteItems.Count; i++)
			{
				cf.paletteItems[i].SwapColors(cbPalette.SelectedIndex, cbCopyFrom.SelectedIndex);
			}
			lbItems.Items.Clear();
			SetColorPalette(cbPalette.SelectedIndex);
		}

		private byte[] fileData;
		int[] customColors;

		class ColorFile
		{
			public List<PaletteItem> paletteItems = new List<PaletteItem>();
			
			public void AddItem(string name, int offset)
			{
				paletteItems.Add(new PaletteItem(name, offset));
			}

			/// <summary>
			/// Values not exactly 16 bytes long are ignored. An unknown name changes nothing, and
			/// only the first item with that name is updated.
			/// </summary>
			public void AddColorToPalette(int palIndex, string name, byte[] value)
			{
				if (value.Length != Form1.color32bSize) return;
				for (int i = 0; i < paletteItems.Count; i++)
				{
					if (paletteItems[i].name == name)
					{
						paletteItems[i].AddColor(palIndex, value);
						break;
					}
				}
			}

			/// <summary>
			/// A repeated name overwrites that item's colors but keeps its first offset. Array.Copy
			/// throws if fewer than 160 bytes remain after offset.
			/// </summary>
			public void AddColorBlock(string name, byte[] value, int offset)
			{
				for (int i = 0; i < paletteItems.Count; i++)
				{
					if (paletteItems[i].name == name)
					{
						Array.Copy(value, offset, paletteItems[i].colors, 0, Form1.color32bSize * 10);
						return;
					}
				}
				AddItem(name, offset);
				Array.Copy(value, offset, paletteItems[paletteItems.Count - 1].colors, 0, Form1.color32bSize * 10);
			}
		}

		class PaletteItem
		{
			public int offset = -1;
			public string name = string.Empty;
			/// <summary>
			/// Slot n takes bytes 16n to 16n+15.
			/// </summary>
			public byte[] colors = new byte[color32bSize * 10];

			public PaletteItem(string itemName, int dataOffset)
			{
				name = itemName;
				offset = dataOffset;
			}

			public void AddColor(int palIndex, byte[] col)
			{
				Array.Copy( col, 0, colors, color32bSize * palIndex, color32bSize);
			}

			public void GetColor(ref ListItemColor lc, int palIndex)
			{
				Array.Copy(colors, color32bSize * palIndex, lc.hexColor, 0, color32bSize);
			}
			
			public void SwapColors(int i0, int i1)
			{
				byte[] buf = new byte[Form1.color32bSize];
				Array.Copy(colors, color32bSize * i0, buf, 0, color32bSize);
				Array.Copy(colors, color32bSize * i1, colors, color32bSize * i0, color32bSize);
				Array.Copy(buf, 0, colors, color32bSize * i1, color32bSize);
			}
		}

		class ListItemColor
		{
			public string name;
			public Color colorARGB;
			/// <summary>
			/// Holds the four floats in BitConverter's byte order; on little-endian Windows, 1.0f
			/// is 00-00-80-3F.
			/// </summary>
			public byte[] hexColor = new byte[Form1.color32bSize];
			public float[] fcolorRGBA = new float[4];

			public ListItemColor(string itemname)
			{
				name = itemname;
			}

			public ListItemColor(Color c)
			{
				colorARGB = c;
				Calc(false);
			}
			
			public void UpdateColor(Color c)
			{
				colorARGB = c;
				Calc(false);
			}
			
			private static float Clamp(float f, float min, float max)
			{
				if (f < min) f = min;
				if (f > max) f = max;
				return f;
			}
			
			public void CalcFromFloat(ref float[] colorRGBA)
			{
				Array.Copy(colorRGBA, fcolorRGBA, colorRGBA.Length);
				for (int i = 0; i < 4; i++)
				{
					byte[] b = BitConverter.GetBytes(fcolorRGBA[i]);
					Array.Copy(b, 0, hexColor, i * 4, 4);
				}
				// There is no clamping here, so each value must lie in 0..1. Color.FromArgb throws
				// for results outside 0..255. Values are truncated, so 0.5 gives 127.
				colorARGB = Color.FromArgb((int)(fcolorRGBA[3] * 255), (int)(fcolorRGBA[0] * 255), (int)(fcolorRGBA[1] * 255), (int)(fcolorRGBA[2] * 255));
			}
			
			public void Calc(bool fromHex)
			{
				if (fromHex)
				{
					// Clamps only the display copy, so values from the file outside 0..1 can still
					// be drawn, while hexColor keeps the raw bytes.
					this.fcolorRGBA = new float[] {Clamp(BitConverter.ToSingle(hexColor, 0), 0, 1), 
														Clamp(BitConverter.ToSingle(hexColor, 4), 0, 1), 
														Clamp(BitConverter.ToSingle(hexColor, 8), 0, 1), 
														Clamp(BitConverter.ToSingle(hexColor, 12), 0, 1)};
					colorARGB = Color.FromArgb((int)(fcolorRGBA[3] * 255), (int)(fcolorRGBA[0] * 255), (int)(fcolorRGBA[1] * 255), (int)(fcolorRGBA[2] * 255));
				}
				else
				{
					// A channel of 128 becomes 128/255, about 0.502.
					this.fcolorRGBA = new float[] {colorARGB.R / 255f,
														colorARGB.G / 255f,
														colorARGB.B / 255f,
														colorARGB.A / 255f};
					for (int i = 0; i < 4; i++)
					{
						byte[] b = BitConverter.GetBytes(fcolorRGBA[i]);
						Array.Copy(b, 0, hexColor, i * 4, 4);
					}
				}
			}
			public string GetHexStr()
			{
				string s = BitConverter.ToString(hexColor);
				s = s.Replace("-","");
				// The loop inserts dashes at 8, 17 and 26 of the 32 hex characters, giving four
				// 8-character groups, one per float.
				for (int i = 8; i < color32bSize*2; i += 9)
				{
					s = s.Insert(i, "-");
				}
				return name + string.Format("   [{0}]", s);
			}
		}

	}
}
