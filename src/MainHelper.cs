using System;
using System.Collections;
using System.Numerics;
using System.Windows.Forms;

using USBHIDUtiltity;

namespace UsbApp
{
    /// <summary>
    /// Helpers shared by the main form: MIFARE block numbering, card ID limits and bytes, key
    /// boxes and the programmer's key-change report, and the program's message boxes.
    /// </summary>
    public static class MainHelper
    {
        /// <summary>
        /// Absolute MIFARE block of a block inside a sector. Sectors 0 to 31 hold 4 blocks and
        /// sectors 32 to 39 (4K only) hold 16, so sector 5 block 2 gives 22 and sector 33 block 3
        /// gives 128 + 16 + 3 = 147.
        /// </summary>
        public static byte DataBlockNumberForWrite(decimal sector, decimal block)
        {
            if (sector < 32)
                return (byte)(sector * 4 + block);
            return (byte)(128 + (sector - 32) * 16 + block);
        }

        /// <summary>
        /// The absolute block number sent in SendArray[2] by the block reads, writes and erases.
        /// Same numbering as DataBlockNumberForWrite.
        /// </summary>
        public static byte ReadBlockNumberForReadWrite(decimal sector, decimal block)
        {
            return DataBlockNumberForWrite(sector, block);
        }

        /// <summary>
        /// The inverse of DataBlockNumberForWrite: block 147 gives sector 33, block 3. Block 0
        /// gives sector 0, block 0, which the caller takes as "ID not in a sector".
        /// </summary>
        public static void BlockSectorNumberForRead(byte blk, ref decimal sector, ref decimal block)
        {
            if (blk < 128)
            {
                sector = blk / 4;
                block = blk % 4;
            }
            else
            {
                sector = 32 + (blk - 128) / 16;
                block = (blk - 128) % 16;
            }
        }

        /// <summary>
        /// The largest card ID of a card format (keys of Sniffer.PopulateCardFormat), the largest
        /// number its ID bytes hold. The number of ID bytes is left in num.Tag: 6 for Clock and
        /// Data (2), 2 for Wiegand 26 with facility (4, the facility byte follows the ID), 4 for
        /// Wiegand 32, 32 reversed, 34 and 40 (5 to 8), 7 for Wiegand 56 (9), and 3 for Wiegand
        /// 26 (1) and any other key. For example, Wiegand 26 gives 3 bytes and 16777215.
        /// </summary>
        public static decimal CardIDMaximumByFormat(int formatKey, NumericUpDown num)
        {
            int len;
            switch (formatKey)
            {
                case 2:
                    len = 6;
                    break;
                case 4:
                    len = 2;
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    len = 4;
                    break;
                case 9:
                    len = 7;
                    break;
                default:
                    len = 3;
                    break;
            }
            num.Tag = len;

            decimal max = 1;
            for (int i = 0; i < len; i++)
                max *= 256;
            return max - 1;
        }

        /// <summary>
        /// Lays out the ID location controls of a reader tab for the format selected in cmbFormat,
        /// as SectorFacilityVisible and SectorByte do on the sector tab. The separate facility
        /// shows only for Wiegand 26 and always starts unchecked; the facility number shows only
        /// for Wiegand 26 with facility. The ID limit, its label and the last allowed start byte
        /// (16 minus the ID bytes) follow the format.
        /// </summary>
        public static void IDLocationFrame(ComboBox cmbFormat, ref NumericUpDown numByteNumber, ref CheckBox chkSeparateFacility, ref NumericUpDown numSeparateFacility, ref NumericUpDown numFacility, ref Label lblFacil, ref NumericUpDown numCardID, ref Label lblUserCardID)
        {
            // Format key 1 is the fallback while the combo has no list or no selection.
            int format = 1;
            SortedList formats = cmbFormat.Tag as SortedList;
            if (formats != null && cmbFormat.SelectedIndex >= 0)
                format = int.Parse(formats.GetKey(cmbFormat.SelectedIndex).ToString());

            // Unchecked first so its CheckedChanged handler does not leave its own limit in place.
            chkSeparateFacility.Checked = false;
            chkSeparateFacility.Visible = (format == 1);
            numSeparateFacility.Visible = (format == 1);
            numFacility.Visible = (format == 4);
            lblFacil.Visible = (format == 4);

            numCardID.Maximum = CardIDMaximumByFormat(format, numCardID);
            numByteNumber.Maximum = 16 - int.Parse(numCardID.Tag.ToString());
            lblUserCardID.Text = StringsResource.User_Card_ID_0_to + " " + numCardID.Maximum + ")";
        }

        /// <summary>
        /// Writes value into Globals.CommandStructure.SendArray from index start, as many bytes as
        /// lenTag (a card ID box's Tag) gives. Least significant byte first when
        /// leastSignificantFirst is set, like Sniffer.LongToByteAry: 0x012345 in 3 bytes from 5
        /// gives [5]=0x45, [6]=0x23, [7]=0x01. Bytes above the length are dropped.
        /// </summary>
        public static void ReadFromDecimalNumber(decimal value, object lenTag, int start, bool leastSignificantFirst)
        {
            int len = int.Parse(lenTag.ToString());
            value = decimal.Truncate(value);
            for (int i = 0; i < len; i++)
            {
                int index = leastSignificantFirst ? start + i : start + len - 1 - i;
                Globals.CommandStructure.SendArray[index] = (byte)(value % 256);
                value = decimal.Truncate(value / 256);
            }
        }

        /// <summary>
        /// Fills the key bytes of the 0x96 key-change report from the key boxes: the old key the
        /// card opens with in SendArray[2..7], the new key in [8..13]. A hidden old-key box means
        /// the card still has the transport key FFFFFFFFFFFF. With test set only the old key is
        /// sent, in both places, so the programmer checks it opens the sectors and changes
        /// nothing. The sector range in [14] and [15] is left as it is.
        /// </summary>
        public static void ChangeCardKeyAKeyData(bool test, TextBox oldKey, TextBox newKey)
        {
            string sOldKey = oldKey.Visible ? oldKey.Text : "FFFFFFFFFFFF";
            ChangeCardKeyAKeyDataString(sOldKey, test ? sOldKey : newKey.Text);
        }

        /// <summary>
        /// Fills the key bytes of the 0x96 key-change report: the old key's 6 bytes in
        /// SendArray[2..7] and the new key's in [8..13], two hex characters a byte in text order.
        /// The sector range in [14] and [15] is left as it is.
        /// </summary>
        public static void ChangeCardKeyAKeyDataString(string oldKey, string newKey)
        {
            int discarded;
            byte[] bOldKey = HexEncoding.GetBytes(oldKey, out discarded);
            byte[] bNewKey = HexEncoding.GetBytes(newKey, out discarded);
            Array.Copy(bOldKey, 0, Globals.CommandStructure.SendArray, 2, Math.Min(bOldKey.Length, 6));
            Array.Copy(bNewKey, 0, Globals.CommandStructure.SendArray, 8, Math.Min(bNewKey.Length, 6));
        }

        /// <summary>
        /// True when the key box holds exactly 12 hex digits, or is not visible. Otherwise shows
        /// why, moves the focus to the box and returns false.
        /// </summary>
        public static bool txtKeyAValid(ref TextBox txt)
        {
            if (!txt.Visible)
                return true;

            string message = "";
            if (txt.Text.Length == 0)
            {
                message = StringsResource.Can_t_be_empty;
            }
            else
            {
                foreach (char c in txt.Text)
                {
                    if (!Uri.IsHexDigit(c))
                        message = StringsResource.Wrong_HEX_Format;
                }
                if (message.Length == 0 && txt.Text.Length != 12)
                    message = StringsResource.KeyA_6_HEX_bytes;
            }
            if (message.Length == 0)
                return true;

            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK);
            txt.Focus();
            return false;
        }

        /// <summary>
        /// True when the confirmation box repeats the new key, or is not visible. Otherwise shows
        /// Confirm_key_wrong, moves the focus to the confirmation box and returns false.
        /// </summary>
        public static bool txtKeyAConfirm(ref TextBox txtNew, ref TextBox txtConfirm)
        {
            if (!txtConfirm.Visible || string.Equals(txtNew.Text, txtConfirm.Text, StringComparison.OrdinalIgnoreCase))
                return true;

            MessageBox.Show(StringsResource.Confirm_key_wrong, Application.ProductName, MessageBoxButtons.OK);
            txtConfirm.Focus();
            return false;
        }

        /// <summary>
        /// Keeps a key box to hex digits in upper case, 12 at most, as the user types or pastes.
        /// Other characters are dropped and the caret stays where the user was typing.
        /// </summary>
        public static void txtKeyATextChanged(ref object sender)
        {
            TextBox txt = (TextBox)sender;
            string key = "";
            foreach (char c in txt.Text.ToUpperInvariant())
            {
                if (Uri.IsHexDigit(c) && key.Length < 12)
                    key += c;
            }
            if (key == txt.Text)
                return;

            // Setting Text raises TextChanged again, which then finds nothing to change.
            int caret = Math.Max(0, txt.SelectionStart - (txt.Text.Length - key.Length));
            txt.Text = key;
            txt.SelectionStart = Math.Min(caret, key.Length);
        }

        /// <summary>
        /// Normalises a key box when it loses the focus, the same way as txtKeyATextChanged.
        /// </summary>
        public static void txtKeyALostFocus(ref object sender)
        {
            txtKeyATextChanged(ref sender);
        }

        /// <summary>
        /// Commits the number typed in the box to Value, kept within Minimum and Maximum, once the
        /// key being handled is in the text: the key events come before it, so the commit waits
        /// for the box's own handling of the key. Text that is not a number yet (such as an empty
        /// box) leaves Value as it is.
        /// </summary>
        public static void NumericUpDownRefresh(NumericUpDown num)
        {
            num.BeginInvoke(new Action(() =>
            {
                decimal value;
                if (!decimal.TryParse(num.Text, out value))
                    return;
                value = Math.Min(Math.Max(value, num.Minimum), num.Maximum);
                if (value != num.Value)
                    num.Value = value;
            }));
        }

        /// <summary>
        /// True when the box holds only the digits 0 to 9. An empty box passes.
        /// </summary>
        public static bool ValidDataDec(ref TextBox txt)
        {
            foreach (char c in txt.Text)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the overwrite question with OK and Cancel. True when the user answers OK
        /// (overwrite).
        /// </summary>
        public static bool ShowMessageBoxCancel(string text, IWin32Window owner)
        {
            return MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>
        /// Asks whether to try again, with Retry and Cancel. True when the user answers Retry.
        /// </summary>
        public static bool ShowMessageBoxRetry(string text, IWin32Window owner)
        {
            return MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry;
        }

        /// <summary>
        /// Runs when the firmware dialog closes while programming is still going: logs the
        /// interruption in the main window and returns the program to idle. The programmer's
        /// answer to the last packet sent is let in while idle, so that it is not taken for the
        /// answer to the command that follows.
        /// </summary>
        public static void FirmwareProgrammingInterrupted()
        {
            Globals.frmSniffer.AddMessage(StringsResource.Firmware_programming_interrupted_by_user);
            Globals.frmSniffer.StatusProgramDefault(false);
            Application.DoEvents();
        }

        /// <summary>
        /// The bytes of a card number for a DESFire user card file, least significant byte first,
        /// as few as the number needs (a decimal gives at most 13). The file pads them with zeros
        /// up to 16 bytes, which keeps the same number. For example, 786777 (0x0C0159) gives
        /// {0x59, 0x01, 0x0C}, and 200 gives {0xC8, 0x00}. A fraction is dropped.
        /// </summary>
        public static byte[] GetBytes(decimal value)
        {
            return new BigInteger(value).ToByteArray();
        }
    }
}
