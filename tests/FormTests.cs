using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sfvcoloredit.Tests
{
	/// <summary>
	/// Drives the real Form1 through its controls on .uasset files written here in the layout
	/// of shared/jobs.md.
	/// </summary>
	public class FormTests : IDisposable
	{
		const int Header = 16, ItemSize = 228, ColorsAt = 56;
		readonly string dir = Path.Combine(Path.GetTempPath(), "sfvcoloredit-" + Guid.NewGuid().ToString("N"));
		readonly Form1 form = new Form1();

		public FormTests()
		{
			Directory.CreateDirectory(dir);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(dir, true);
		}

		// Item k, slot s holds R = (k * 10 + s) / 64, G = 0.5, B = 0.25, A = 1 (slot 1 of the
		// first item R = red, when given).
		static byte[] Asset(string[] names, float red = 0f)
		{
			List<byte> data = new List<byte>(new byte[Header]);
			for (int k = 0; k < names.Length; k++)
			{
				byte[] name = Encoding.UTF8.GetBytes(names[k] + "\0");
				byte[] pre = new byte[28];
				for (int i = 0; i < pre.Length; i++) pre[i] = 0xFF;
				BitConverter.GetBytes(name.Length).CopyTo(pre, 0);
				name.CopyTo(pre, 4);
				data.AddRange(pre);
				byte[] mid = new byte[28];
				mid[0] = 0x03;
				mid[8] = 0xA4;
				data.AddRange(mid);
				for (int s = 0; s < 10; s++)
				{
					float r = k == 0 && s == 0 && red != 0f ? red : (k * 10 + s) / 64f;
					foreach (float f in new float[] { r, 0.5f, 0.25f, 1f })
						data.AddRange(BitConverter.GetBytes(f));
				}
				data.AddRange(new byte[12]);
			}
			return data.ToArray();
		}

		static int Slot(int item, int slot)
		{
			return Header + item * ItemSize + ColorsAt + slot * 16;
		}

		// The row's text as Form1 draws it: the name, then the slot's four floats in hex.
		static string Expected(string name, byte[] data, int offset)
		{
			string[] groups = new string[4];
			for (int i = 0; i < 4; i++) groups[i] = BitConverter.ToString(data, offset + i * 4, 4).Replace("-", "");
			return name + "   [" + string.Join("-", groups) + "]";
		}

		string Write(string file, byte[] data)
		{
			string path = Path.Combine(dir, file);
			File.WriteAllBytes(path, data);
			return path;
		}

		T Get<T>(string name) where T : Control
		{
			return (T)form.Controls[name];
		}

		string Row(int index)
		{
			object item = Get<ListBox>("lbItems").Items[index];
			return (string)item.GetType().GetMethod("GetHexStr").Invoke(item, null);
		}

		void Open(string path)
		{
			Get<TextBox>("tbFile").Text = path;
		}

		// A right click on the row, as the user gives it; act runs while FineGrain is open.
		void RightClick(int row, Action<FineGrain> act)
		{
			ListBox lb = Get<ListBox>("lbItems");
			System.Drawing.Rectangle r = lb.GetItemRectangle(row);
			Timer t = new Timer { Interval = 50 };
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is FineGrain && f.Visible)
					{
						t.Stop();
						act((FineGrain)f);
						f.Close();
						return;
					}
				}
			};
			t.Start();
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(lb, new object[] { new MouseEventArgs(MouseButtons.Right, 1, r.X + 30, r.Y + r.Height / 2, 0) });
			t.Dispose();
		}

		[Fact]
		public void OpenByPathListsEveryItemAndAMissingPathEmptiesTheBox()
		{
			byte[] data = Asset(new[] { "Skin", "Hair" });
			Open(Write("a.uasset", data));
			ListBox lb = Get<ListBox>("lbItems");
			Assert.Equal(2, lb.Items.Count);
			Assert.Equal(Expected("Skin", data, Slot(0, 0)), Row(0));
			Assert.Equal(Expected("Hair", data, Slot(1, 0)), Row(1));

			Open(Path.Combine(dir, "missing.uasset"));
			Assert.Equal(string.Empty, Get<TextBox>("tbFile").Text);
		}

		[Fact]
		public void ChoosingASlotListsThatSlot()
		{
			byte[] data = Asset(new[] { "Skin", "Hair" });
			Open(Write("a.uasset", data));
			Get<ComboBox>("cbPalette").SelectedIndex = 2;
			Assert.Equal(Expected("Skin", data, Slot(0, 2)), Row(0));
			Assert.Equal(Expected("Hair", data, Slot(1, 2)), Row(1));
		}

		[Fact]
		public void FineGrainWritesTheChangedValueIntoTheSlotAndLoadingWritesNothing()
		{
			// R = 2 is shown clamped to 1; opening and closing the editor must not write it back.
			byte[] data = Asset(new[] { "Skin", "Hair" }, 2f);
			string path = Write("a.uasset", data);
			Open(path);
			RightClick(0, fg => { });
			Get<Button>("btnSaveAs").PerformClick();
			Assert.Equal(data, File.ReadAllBytes(path));

			Get<ComboBox>("cbPalette").SelectedIndex = 1;
			RightClick(1, fg => ((NumericUpDown)fg.Controls["nudB"]).Value = 0.75m);
			Assert.Contains("-0000403F-0000803F]", Row(1));
			Get<Button>("btnSaveAs").PerformClick();
			BitConverter.GetBytes(0.75f).CopyTo(data, Slot(1, 1) + 8);
			Assert.Equal(data, File.ReadAllBytes(path));
		}
	}
}
