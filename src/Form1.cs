/*
 * Asks whether to encrypt or decrypt: each button stores its choice in what, then closes the
 * window.
 */
using System;
using System.Windows.Forms;

namespace DatCryptor
{
    public partial class Form1 : Form
    {
        public string File;
        public byte[] Bytes;
        /// <summary>
        /// Stays null when the window closes without a button press.
        /// </summary>
        public string what;

        public Form1()
        {
            InitializeComponent();
        }

        private void encrypt_Click(object sender, EventArgs e)
        {
            what = "encrypt";
            Close();
        }

        private void decrypt_Click(object sender, EventArgs e)
        {
            what = "decrypt";
            Close();
        }
    }
}
