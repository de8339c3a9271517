/*
 * Converts a dropped file between .dat and .txt forms: Main reads the whole file, decrypts a .dat
 * into a same-named .txt or encrypts a .txt into a .dat, and for any other extension hands the
 * bytes to a Form1 window. When that window closes, closed reads its what field and converts Bytes
 * in place before writing them out.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DatCryptor
{
    static class Program
    {
        /// <summary>
        /// Shared by Encrypt and Decrypt; data byte i pairs with key[i % 128], so the key repeats
        /// every 128 bytes.
        /// </summary>
        static byte[] key = new byte[128];
        /// <summary>
        /// Inverse of Encrypt: XORs each byte with its key byte, then rotates it right by i % 8
        /// bits, undoing Encrypt's left rotation; at i = 3, 0x0C rotates back to 0x81.
        /// </summary>
        static void Decrypt(ref byte[] bytes)
        {
            if (bytes.Length < 0)
                return;
            byte xorer = 0;
            int shifter = 0;
            for (var i = 0; i < bytes.Length; i++)
            {
                xorer = (byte)(bytes[i] ^ key[(i % 128)]);

                shifter = i % 8;
                // The cast to byte drops the high bits of the left shift, making this a right
                // rotation; at shifter 0 the left term is discarded and the byte passes through.
                bytes[i] = (byte)((xorer << (8 - shifter)) | (xorer >> shifter));
            }
        }

        /// <summary>
        /// Rotates each byte left by i % 8 bits, then XORs it with key[i % 128]; at i = 3, 0x81
        /// becomes 0x0C before the XOR.
        /// </summary>
        static void Encrypt(ref byte[] bytes)
        {
            if (bytes.Length < 0)
                return;
            int shifter = 0;
            byte xorer = 0;
            for (var i = 0; i < bytes.Length; i++)
            {
                shifter = i % 8;
                xorer = (byte)((bytes[i] >> (8 - shifter)) | (bytes[i] << shifter));

                bytes[i] = (byte)(xorer ^ key[(i % 128)]);
            }
        }

        [STAThread]
        static void Main(string[] args)
        {

            if (args.Length < 1)
            {
                MessageBox.Show("Drag n drop a file onto the exe!");
                return;
            }

            var file = args[0];

            if(!File.Exists(file))
            {
                MessageBox.Show("Invalid File!");
                return;
            }

            var bytes = File.ReadAllBytes(file);
            var file_noext = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));

            Form1 form;
            // The match is exact and case-sensitive, so only lowercase .dat and .txt convert
            // directly.
            switch (Path.GetExtension(file))
            {
                case ".dat":
                    // Any answer but Yes leaves the existing file untouched.
                    if ((File.Exists(file_noext + ".txt")) && (MessageBox.Show(file_noext + ".txt exists!\nOverwrite?", "Overwrite?", MessageBoxButtons.YesNo) != DialogResult.Yes))
                        return;
                    Decrypt(ref bytes);
                    File.WriteAllBytes(file_noext + ".txt", bytes);
                    return;
                case ".txt":
                    if ((File.Exists(file_noext + ".dat")) && (MessageBox.Show(file_noext + ".dat exists!\nOverwrite?", "Overwrite?", MessageBoxButtons.YesNo) != DialogResult.Yes))
                        return;
                    Encrypt(ref bytes);
                    File.WriteAllBytes(file_noext + ".dat", bytes);
                    return;
                default:
                    break;
            }


            form = new Form1();
            form.FormClosed += new FormClosedEventHandler(closed);
            form.File = file;
            form.Bytes = bytes;
            Application.Run(form);
        }

        /// <summary>
        /// Writes next to the source with its extension doubled, so data.bin becomes data.bin.bin;
        /// any other what value writes nothing.
        /// </summary>
        static void closed(Object sender, FormClosedEventArgs e)
        {
            var form = (Form1)sender;
            switch (form.what)
            {
                case "encrypt":
                    if ((File.Exists(form.File + Path.GetExtension(form.File))) && (MessageBox.Show(form.File + Path.GetExtension(form.File) + " exists!\nOverwrite?", "Overwrite?", MessageBoxButtons.YesNo) != DialogResult.Yes))
                        return;
                    Encrypt(ref form.Bytes);
                    File.WriteAllBytes(form.File + Path.GetExtension(form.File), form.Bytes);
                    return;
                case "decrypt":
                    if ((File.Exists(form.File + Path.GetExtension(form.File))) && (MessageBox.Show(form.File + Path.GetExtension(form.File) + " exists!\nOverwrite?", "Overwrite?", MessageBoxButtons.YesNo) != DialogResult.Yes))
                        return;
                    Decrypt(ref form.Bytes);
                    File.WriteAllBytes(form.File + Path.GetExtension(form.File), form.Bytes);
                    return;
                default:
                    break;
            }
        }
    }
}
