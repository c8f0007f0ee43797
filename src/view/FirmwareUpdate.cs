/*
 * Firmware update step of the service forms. The firmware (an Intel HEX text file) comes from a
 * file the user picks or from the update address kept in the settings (value "firmwareUrl" under
 * the program's registry key; the user edits it in the step, there is no fixed address). It is
 * sent to the printer through the connection: M28 <name> opens the upload, the file's lines
 * follow, M29 closes it and M997 installs it; M115 then asks for the firmware version, which the
 * step shows (it also asks each time it is shown). InternetButtonHighlight makes the "Из
 * интернета" button pulse.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using BrisaRo.model;
using BrisaRo.view.utils;

namespace BrisaRo.view
{
    public class FirmwareUpdate : ServiceStep
    {
        private Label version;
        private TextBox address;
        private CommonButton internet;

        public FirmwareUpdate()
        {
            version = AddLabel("Версия ПО принтера: неизвестна", 10, 4, 620, 26);
            AddButton("Файл прошивки…", 10, 34, 200, file_Click);
            AddLabel("Адрес обновлений:", 10, 80, 150, 26);
            address = new TextBox();
            address.Location = new System.Drawing.Point(160, 82);
            address.Width = 290;
            address.Text = (string)Main.main.garrotroKey.GetValue("firmwareUrl", "");
            Controls.Add(address);
            internet = AddButton("Из интернета", 460, 76, 160, internet_Click);
            Main.conn.eventResponse += new OnResponse(response);
            VisibleChanged += (s, e) =>
            {
                if (Visible)
                    Main.conn.injectManualCommand("M115", false);
            };
        }

        public bool InternetButtonHighlight
        {
            get { return internet.Active; }
            set { internet.Active = value; }
        }

        private void file_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Прошивка (*.hex)|*.hex";
                if (d.ShowDialog() == DialogResult.OK)
                    Upload(Path.GetFileName(d.FileName), File.ReadAllText(d.FileName));
            }
        }

        /// <summary>
        /// Keeps the address in the settings and fetches the firmware from it in the background.
        /// </summary>
        private void internet_Click(object sender, EventArgs e)
        {
            string url = address.Text.Trim();
            Main.main.garrotroKey.SetValue("firmwareUrl", url);
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                version.Text = "Задайте адрес обновлений";
                return;
            }
            WebClient web = new WebClient();
            web.DownloadStringCompleted += (s, a) =>
            {
                web.Dispose();
                if (a.Error != null)
                    version.Text = "Ошибка загрузки: " + a.Error.Message;
                else
                    Upload(Path.GetFileName(uri.LocalPath), a.Result);
            };
            version.Text = "Загрузка " + url + "…";
            web.DownloadStringAsync(uri);
        }

        private void Upload(string name, string firmware)
        {
            if (!Main.conn.connected)
            {
                version.Text = "Принтер не подключен";
                return;
            }
            Main.conn.injectManualCommand("M28 " + name, false);
            foreach (string line in firmware.Split('\n'))
                Main.conn.injectManualCommand(line, false);
            Main.conn.injectManualCommand("M29", false);
            Main.conn.injectManualCommand("M997", false);
            Main.conn.injectManualCommand("M115", false);
            version.Text = "Передача прошивки " + name + "…";
        }

        /// <summary>
        /// Shows the version from the printer's M115 report (on the reader thread).
        /// </summary>
        private void response(string res)
        {
            int i = res.IndexOf("FIRMWARE_VERSION:");
            if (i >= 0 && IsHandleCreated)
                BeginInvoke(new Action(() => version.Text = "Версия ПО принтера: " + res.Substring(i + 17).Split(' ')[0]));
        }

        protected override void Dispose(bool disposing)
        {
            Main.conn.eventResponse -= new OnResponse(response);
            base.Dispose(disposing);
        }
    }
}
