using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DatCryptor;
using Xunit;

public class ProgramTests
{
    static readonly byte[] plain = { 0x81, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81 };
    // The key is all zeros, so byte i is only rotated by i % 8: left to encrypt, right to decrypt.
    static readonly byte[] encrypted = { 0x81, 0x03, 0x06, 0x0C, 0x18, 0x30, 0x60, 0xC0, 0x81 };
    static readonly byte[] decrypted = { 0x81, 0xC0, 0x60, 0x30, 0x18, 0x0C, 0x06, 0x03, 0x81 };

    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    string Write(string name, byte[] bytes)
    {
        File.WriteAllBytes(Path.Combine(dir, name), bytes);
        return Path.Combine(dir, name);
    }

    byte[] Read(string name) => File.Exists(Path.Combine(dir, name)) ? File.ReadAllBytes(Path.Combine(dir, name)) : null;

    // Starts the exe's entry point as a drop does. Each window that shows gets the next button of
    // presses pressed, by its text, or is closed when it has none such. Returns the message boxes' texts.
    static List<string> Start(string[] args, params string[] presses)
    {
        var messages = new List<string>();
        var next = new Queue<string>(presses);
        var seen = new HashSet<Form>();
        EventHandler press = (s, e) =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(seen.Add).ToList())
            {
                // Mono's message box draws its text itself instead of holding it in a control.
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    messages.Add((string)text.GetValue(form));
                var name = next.Count > 0 ? next.Dequeue() : null;
                var button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == name);
                if (button != null)
                    button.PerformClick();
                else
                    form.Close();
            }
        };
        Application.Idle += press;
        try
        {
            typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }
        finally
        {
            Application.Idle -= press;
        }
        Assert.Empty(next);
        return messages;
    }

    [Fact]
    public void TxtIsEncryptedToDat()
    {
        Write("a.txt", plain);
        // A bare name, as a start from the file's own folder gives it.
        Environment.CurrentDirectory = dir;
        Start(new[] { "a.txt" });
        Assert.Equal(encrypted, Read("a.dat"));
    }

    [Fact]
    public void DatIsDecryptedToTheOriginalTxt()
    {
        var text = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();
        Start(new[] { Write("a.txt", text) });
        File.Delete(Path.Combine(dir, "a.txt"));
        Start(new[] { Path.Combine(dir, "a.dat") });
        Assert.Equal(text, Read("a.txt"));
    }

    [Theory]
    [InlineData("Encrypt")]
    [InlineData("Decrypt")]
    [InlineData("Close")]
    public void OtherFileIsWrittenAsChosenInTheWindow(string choice)
    {
        Start(new[] { Write("a.bin", plain) }, choice);
        Assert.Equal(choice == "Encrypt" ? encrypted : choice == "Decrypt" ? decrypted : null, Read("a.bin.bin"));
    }

    [Theory]
    [InlineData("a.txt", "a.dat", "Yes")]
    [InlineData("a.txt", "a.dat", "No")]
    [InlineData("a.bin", "a.bin.bin", "Encrypt", "No")]
    public void ExistingOutputIsOverwrittenOnlyAfterYes(string input, string output, params string[] presses)
    {
        Write(output, new byte[] { 1 });
        Start(new[] { Write(input, plain) }, presses);
        Assert.Equal(presses.Last() == "Yes" ? encrypted : new byte[] { 1 }, Read(output));
    }

    [Fact]
    public void StartWithoutAnExistingFileShowsAMessage()
    {
        Assert.Equal(new[] { "Drag n drop a file onto the exe!" }, Start(new string[0], "OK"));
        Assert.Equal(new[] { "Invalid File!" }, Start(new[] { Path.Combine(dir, "none.txt") }, "OK"));
    }
}
