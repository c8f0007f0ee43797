/*
 * Writes the editor's job lines to a file while showing the progress, then closes itself. It is
 * shown modally after the save dialog; the lines go out in GCodeCompressed.enc, one per line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrisaRo.model;

namespace BrisaRo.view
{
    public class FileWriteForm : Form
    {
        private string fileName;
        private ProgressBar bar = new ProgressBar();

        public FileWriteForm(string fileName, int applIndex)
        {
            this.fileName = fileName;
            Text = "Сохранение задания";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 40);
            bar.SetBounds(10, 10, 300, 20);
            Controls.Add(bar);
            // Writing starts on Shown, so the dialog is already on screen before the loop runs.
            Shown += new EventHandler(FileWriteForm_Shown);
        }

        private void FileWriteForm_Shown(object sender, EventArgs e)
        {
            List<GCodeShort> lines = Main.main.editor.getContentArray();
            // With no lines, the bar gets a maximum of 1 and the loop writes nothing, which leaves
            // an empty file.
            bar.Maximum = Math.Max(lines.Count, 1);
            try
            {
                using (Stream s = File.Create(fileName))
                {
                    for (int i = 0; i < lines.Count; i++)
                    {
                        // Each line's bytes are written as they are, followed by a bare LF with no
                        // CR.
                        s.Write(lines[i].text, 0, lines[i].text.Length);
                        s.WriteByte((byte)'\n');
                        // Only every 1000th line (0, 1000, 2000…) moves the bar and pumps messages
                        // so the dialog repaints; with 2500 lines the bar reaches 2000 before
                        // closing.
                        if (i % 1000 == 0)
                        {
                            bar.Value = i;
                            Application.DoEvents();
                        }
                    }
                }
                // Setting DialogResult on the modal form closes it and returns OK from ShowDialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // If creating or writing the file fails, the message is shown and Abort is
                // returned; the using block has already closed the partly written file.
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
        }
    }
}
