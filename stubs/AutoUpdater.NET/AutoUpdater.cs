// Small working replacement for the AutoUpdater.NET package, which is not served here: only the
// two members the Configurator uses. Start downloads the update XML
// (<item><version>…</version><url>…</url></item>) and, when its version is newer than the
// running program's, asks whether to update and opens the url on Yes.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static CultureInfo CurrentCulture { get; set; }

        /// <summary>
        /// Downloads in the background; says nothing when the server can't be reached or there is
        /// no newer version.
        /// </summary>
        public static void Start(string url)
        {
            var client = new WebClient();
            client.DownloadStringCompleted += (sender, e) =>
            {
                client.Dispose();
                if (e.Error != null) return;
                var xml = new XmlDocument();
                xml.LoadXml(e.Result);
                var version = new Version(xml.SelectSingleNode("/item/version").InnerText.Trim());
                string downloadUrl = xml.SelectSingleNode("/item/url").InnerText.Trim();
                if (version <= Assembly.GetEntryAssembly().GetName().Version) return;

                bool french = CurrentCulture?.TwoLetterISOLanguageName == "fr";
                string text = french
                    ? $"Une nouvelle version ({version}) est disponible. Voulez-vous la télécharger maintenant ?"
                    : $"A new version ({version}) is available. Do you want to download it now?";
                string caption = french ? "Mise à jour disponible" : "Update available";
                if (MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    Process.Start(downloadUrl);
            };
            client.DownloadStringAsync(new Uri(url));
        }
    }
}
