/*
 * Builds .uasset images in memory, writes each one to a fresh temporary folder and opens it by
 * typing its path into tbFile. Each test then checks Form1's rows and saved bytes against offsets
 * computed here. Helpers reach controls by name and call GetHexStr and OnMouseDown through
 * reflection. Every test assumes that combo index i of cbPalette and cbCopyFrom is slot i.
 * Parallel runs are off because each test shows a real form, and dialogs are found through the
 * shared Application.OpenForms.
 */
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
		/// <summary>
		/// An item is 28 name bytes, 28 fixed bytes, ten 16-byte slots and 12 padding bytes: 28 +
		/// 28 = 56 = ColorsAt, and 56 + 160 + 12 = 228 = ItemSize.
		/// </summary>
		const int Header = 16, ItemSize = 228, ColorsAt = 56;
		static readonly string[] Two = { "Skin", "Hair" }, Three = { "Skin", "Hair", "Cloth" };
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder and its own
		/// Form1.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "sfvcoloredit-" + Guid.NewGuid().ToString("N"));
		readonly Form1 form = new Form1();

		public FormTests()
		{
			Directory.CreateDirectory(dir);
			// The form is shown so it is listed in Application.OpenForms, where FineGrain finds it
			// by name and Click tells it apart from the dialog.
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
				// The length prefix counts the terminator; a name over 23 UTF-8 bytes would not
				// fit in the 24 bytes after it, and CopyTo would throw.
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
					// Dividing by 64 keeps each value exact in a float: item 2, slot 3 gives 23 /
					// 64 = 0.359375. A red of 0 cannot be forced, since 0 means not given.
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
			// Item 1, slot 1: 16 + 228 + 56 + 16 = 316.
			return Header + item * ItemSize + ColorsAt + slot * 16;
		}

		// The row's text as Form1 draws it: the name, then the slot's four floats in hex.
		static string Expected(string name, byte[] data, int offset)
		{
			string[] groups = new string[4];
			// Bytes come in file order, so 1f, stored little-endian, reads 0000803F.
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
			// Setting the path alone loads the file; no button is pressed.
			Get<TextBox>("tbFile").Text = path;
		}

		// The list holds one row per item, each showing that item's bytes of the given slot in data.
		void AssertShows(string[] names, byte[] data, int slot)
		{
			Assert.Equal(names.Length, Get<ListBox>("lbItems").Items.Count);
			for (int k = 0; k < names.Length; k++) Assert.Equal(Expected(names[k], data, Slot(k, slot)), Row(k));
		}

		// A click on the row, as the user gives it; answer runs in the dialog that the click opens.
		void Click(MouseButtons button, int row, Action<Form> answer)
		{
			ListBox lb = Get<ListBox>("lbItems");
			System.Drawing.Rectangle r = lb.GetItemRectangle(row);
			// The modal dialog that OnMouseDown opens blocks the Invoke below, so the answer comes
			// from this timer, whose ticks run in the dialog's message loop.
			Timer t = new Timer { Interval = 50 };
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					// The first visible form other than the main one is taken as the dialog;
					// answer must close it, or the Invoke never returns.
					if (f != form && f.Visible)
					{
						t.Stop();
						answer(f);
						return;
					}
				}
			};
			t.Start();
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(lb, new object[] { new MouseEventArgs(button, 1, r.X + 30, r.Y + r.Height / 2, 0) });
			t.Dispose();
		}

		[Fact]
		public void OpenByPathListsEveryItemAndAMissingPathEmptiesTheBox()
		{
			byte[] data = Asset(Two);
			Open(Write("a.uasset", data));
			AssertShows(Two, data, 0);

			Open(Path.Combine(dir, "missing.uasset"));
			// A path to no file clears the box instead of keeping the text.
			Assert.Equal(string.Empty, Get<TextBox>("tbFile").Text);
		}

		[Fact]
		public void ChoosingASlotListsThatSlot()
		{
			byte[] data = Asset(Two);
			Open(Write("a.uasset", data));
			Get<ComboBox>("cbPalette").SelectedIndex = 2;
			AssertShows(Two, data, 2);
		}

		[Fact]
		public void FineGrainWritesTheChangedValueIntoTheSlotAndLoadingWritesNothing()
		{
			// R = 2 is shown clamped to 1; opening and closing the editor must not write it back.
			byte[] data = Asset(Two, 2f);
			string path = Write("a.uasset", data);
			Open(path);
			// Closing without a change must leave the file byte for byte as written.
			Click(MouseButtons.Right, 0, fg => fg.Close());
			Get<Button>("btnSaveAs").PerformClick();
			Assert.Equal(data, File.ReadAllBytes(path));

			Get<ComboBox>("cbPalette").SelectedIndex = 1;
			Click(MouseButtons.Right, 1, fg =>
			{
				((NumericUpDown)fg.Controls["nudB"]).Value = 0.75m;
				fg.Close();
			});
			// These are 0.75f and 1f as little-endian hex, the B and A groups of the row.
			Assert.Contains("-0000403F-0000803F]", Row(1));
			Get<Button>("btnSaveAs").PerformClick();
			BitConverter.GetBytes(0.75f).CopyTo(data, Slot(1, 1) + 8);
			Assert.Equal(data, File.ReadAllBytes(path));
		}

		[Fact]
		public void ColourPickerWritesThePickedColourIntoTheRowAndTheSlot()
		{
			byte[] data = Asset(Three);
			Open(Write("a.uasset", data));
			ComboBox palette = Get<ComboBox>("cbPalette");
			palette.SelectedIndex = 1;
			Click(MouseButtons.Left, 1, dialog =>
			{
				// The dialog's result comes from the private cdiag field, so its Color is set
				// there before OK is pressed.
				ColorDialog cdiag = (ColorDialog)typeof(Form1).GetField("cdiag", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				cdiag.Color = System.Drawing.Color.FromArgb(10, 20, 30);
				foreach (Control c in dialog.Controls) if (c.Text == "OK") ((Button)c).PerformClick();
			});
			int at = Slot(1, 1);
			foreach (float f in new float[] { 10 / 255f, 20 / 255f, 30 / 255f, 1f })
			{
				BitConverter.GetBytes(f).CopyTo(data, at);
				at += 4;
			}
			Assert.Equal(Expected("Hair", data, Slot(1, 1)), Row(1));
			// Leaving the slot and coming back rereads it, proving the colour was stored and not
			// only drawn.
			palette.SelectedIndex = 0;
			palette.SelectedIndex = 1;
			AssertShows(Three, data, 1);
		}

		[Fact]
		public void SwapToPos1TradesTheChosenSlotWithSlot1AndLeavesSlot2Alone()
		{
			byte[] data = Asset(Three);
			Open(Write("a.uasset", data));
			ComboBox palette = Get<ComboBox>("cbPalette");
			palette.SelectedIndex = 1;
			// With index 1 chosen, the press must leave index 0 as it was.
			Get<Button>("btnSet").PerformClick();
			palette.SelectedIndex = 0;
			AssertShows(Three, data, 0);
			palette.SelectedIndex = 3;
			// Index 3 is traded with index 0; the list, still on index 3, then shows slot 0's
			// bytes.
			Get<Button>("btnSet").PerformClick();
			AssertShows(Three, data, 0);
			palette.SelectedIndex = 0;
			AssertShows(Three, data, 3);
		}

		[Fact]
		public void CopyFromCopiesTheRightSlotIntoTheLeftOneOnlyWhenBothAreChosen()
		{
			byte[] data = Asset(Three);
			Open(Write("a.uasset", data));
			ComboBox palette = Get<ComboBox>("cbPalette");
			palette.SelectedIndex = 1;
			// Pressed with nothing chosen in cbCopyFrom, the copy must change nothing.
			Get<Button>("btnCopy").PerformClick();
			Get<ComboBox>("cbCopyFrom").SelectedIndex = 4;
			Get<Button>("btnCopy").PerformClick();
			palette.SelectedIndex = 0;
			AssertShows(Three, data, 0);
			palette.SelectedIndex = 1;
			AssertShows(Three, data, 4);
		}

		[Fact]
		public void SwapTradesTheTwoChosenSlots()
		{
			byte[] data = Asset(Three);
			Open(Write("a.uasset", data));
			ComboBox palette = Get<ComboBox>("cbPalette");
			palette.SelectedIndex = 2;
			// The same guard holds for swap: one press with no second slot, then slots 2 and 6 are
			// traded.
			Get<Button>("btnSwap").PerformClick();
			Get<ComboBox>("cbCopyFrom").SelectedIndex = 6;
			Get<Button>("btnSwap").PerformClick();
			AssertShows(Three, data, 6);
			palette.SelectedIndex = 6;
			AssertShows(Three, data, 2);
		}

		[Fact]
		public void BackupSaveKeepsEachOriginalAndWritesEveryItemBack()
		{
			byte[] data = Asset(Three);
			string path = Write("a.uasset", data);
			Open(path);
			Get<ComboBox>("cbPalette").SelectedIndex = 3;
			Get<Button>("btnSet").PerformClick();
			Get<Button>("btnSaveAs").PerformClick();
			// The first save backs up the file as it was to a_old00; the second save backs up the
			// first save's result to a_old01.
			Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "a_old00.uasset")));
			byte[] saved = (byte[])data.Clone();
			for (int k = 0; k < Three.Length; k++)
			{
				// In the expected file, slots 0 and 3 are traded in every item, 16 bytes each.
				Array.Copy(data, Slot(k, 3), saved, Slot(k, 0), 16);
				Array.Copy(data, Slot(k, 0), saved, Slot(k, 3), 16);
			}
			Assert.Equal(saved, File.ReadAllBytes(path));

			Get<Button>("btnSaveAs").PerformClick();
			Assert.Equal(saved, File.ReadAllBytes(Path.Combine(dir, "a_old01.uasset")));
		}

		[Fact]
		public void ASecondFileShowsAndSavesOnlyItsOwnItems()
		{
			Open(Write("a.uasset", Asset(Three)));
			string[] names = { "Boots", "Belt" };
			byte[] data = Asset(names);
			string path = Write("b.uasset", data);
			// Opening a second path drops the first file's three items, so only two rows and only
			// b's bytes remain.
			Open(path);
			AssertShows(names, data, 0);
			Get<Button>("btnSaveAs").PerformClick();
			Assert.Equal(data, File.ReadAllBytes(path));
		}

		[Fact]
		public void CloseEmptiesListBoxesAndPath()
		{
			Open(Write("a.uasset", Asset(Three)));
			Get<ComboBox>("cbCopyFrom").SelectedIndex = 2;
			// Close resets both combos to no choice, though one was set just before.
			Get<Button>("btnClose").PerformClick();
			Assert.Empty(Get<ListBox>("lbItems").Items);
			Assert.Equal(-1, Get<ComboBox>("cbPalette").SelectedIndex);
			Assert.Equal(-1, Get<ComboBox>("cbCopyFrom").SelectedIndex);
			Assert.Equal(string.Empty, Get<TextBox>("tbFile").Text);
		}
	}
}
