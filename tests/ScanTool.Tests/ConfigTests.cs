/*
 * Checks how JavaScriptSerializer binds JSON into AppConfig and its sections, what absent keys
 * leave behind, and how a model's display text is formed. The shipped-file test reads the whole
 * config, while the others use inline JSON or objects built in place.
 */
using System;
using System.IO;
using System.Web.Script.Serialization;
using KonicaMinoltaScanRegistrar;
using Xunit;

namespace ScanTool.Tests
{
    public class ConfigTests
    {
        // Every value in the shipped config.json differs from its default, so a property renamed
        // away from its key is left at the default and fails here.
        [Fact]
        public void ShippedConfigBindsEverySection()
        {
            // The file is read from the test assembly's folder, so config.json must be copied to
            // the build output.
            string json = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json"));
            AppConfig c = new JavaScriptSerializer().Deserialize<AppConfig>(json);

            Assert.Equal(2, c.models.Count);
            PrinterModelConfig m = c.models[1];
            // Comparing object arrays puts every field in one failure message; the numbers are
            // boxed ints, so they equal only int properties.
            Assert.Equal(new object[] { "C300i (127.0.0.2)", "127.0.0.2", "https", 443, 50003 },
                new object[] { m.name, m.ip, m.protocol, m.web_port, m.openapi_port });
            FtpDefaultsConfig f = c.ftp_defaults;
            Assert.Equal(new object[] { 21, "/", true, "anonymous", "guest", true, true, "Scan" },
                new object[] { f.port, f.path, f.anonymous, f.anonymous_username, f.anonymous_password,
                    f.register_main_favorite, f.pasv_mode, f.scan_folder_name });
            ScanUtilityConfig s = c.scan_utility;
            Assert.Equal(new object[] { "installer", "ScanUtilitySetup.exe", "/S", "Scan Utility", "ScanUtility.exe" },
                new object[] { s.installer_dir, s.installer_filenames[0], s.silent_args, s.detect_keywords[0], s.detect_exe_names[0] });
            Assert.Equal(new object[] { true, "admin", "change-me" },
                new object[] { c.auth.require_login, c.auth.admin_id, c.auth.admin_pw });
        }

        [Fact]
        public void MissingPortsAreZeroAndMissingListsStayNull()
        {
            // Only name and installer_dir are present, so the remaining fields show what absent
            // keys leave behind.
            AppConfig c = new JavaScriptSerializer().Deserialize<AppConfig>(
                "{\"models\":[{\"name\":\"C1100\"}],\"scan_utility\":{\"installer_dir\":\"installer\"}}");

            Assert.Equal(0, c.models[0].web_port);
            Assert.Equal(0, c.models[0].openapi_port);
            // Absent lists come back null, not empty, which is why the registrar example falls
            // back to an empty list before joining.
            Assert.Null(c.scan_utility.installer_filenames);
            Assert.Null(c.scan_utility.detect_keywords);
            Assert.Null(c.scan_utility.detect_exe_names);
        }

        [Fact]
        public void ModelNameDropsBracketedAddress()
        {
            Assert.Equal("C1100", new PrinterModelConfig { name = "C1100 (127.0.0.1)" }.ToString());
            Assert.Equal("C1100", new PrinterModelConfig { name = "C1100" }.ToString());
            Assert.Equal("", new PrinterModelConfig { name = null }.ToString());
            Assert.Equal("", new PrinterModelConfig { name = "" }.ToString());
        }
    }
}
