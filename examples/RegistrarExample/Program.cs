using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using KonicaMinoltaScanRegistrar;

namespace RegistrarExample
{
    internal static class Program
    {
        /// <summary>
        /// Reads config.json (the path in the first argument, else the one beside the exe) and
        /// prints each model as the model combo box shows it, then the other sections.
        /// </summary>
        private static int Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json");
            AppConfig config = new JavaScriptSerializer().Deserialize<AppConfig>(File.ReadAllText(path));

            foreach (PrinterModelConfig m in config.models)
                Console.WriteLine("model \"{0}\": ip={1} protocol={2} web_port={3} openapi_port={4}",
                    m, m.ip, m.protocol, m.web_port, m.openapi_port);

            FtpDefaultsConfig ftp = config.ftp_defaults;
            Console.WriteLine("ftp_defaults: port={0} path={1} anonymous={2} pasv_mode={3} scan_folder_name={4}",
                ftp.port, ftp.path, ftp.anonymous, ftp.pasv_mode, ftp.scan_folder_name);

            // A list stays null when its key is absent; it is shown as empty.
            ScanUtilityConfig su = config.scan_utility;
            Console.WriteLine("scan_utility: installer_dir={0} installer_filenames=[{1}]",
                su.installer_dir, string.Join(", ", su.installer_filenames ?? new List<string>()));

            Console.WriteLine("auth: require_login={0} admin_id={1}", config.auth.require_login, config.auth.admin_id);
            return 0;
        }
    }
}
