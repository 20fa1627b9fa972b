using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace KonicaMinoltaScanRegistrar
{
    // ──────────────────────────────────────────────
    // 설정 데이터 모델
    // ──────────────────────────────────────────────

    /// <summary>
    /// config.json의 models 배열 각 항목에 대응하는 모델 설정입니다.
    /// </summary>
    public class PrinterModelConfig
    {
        /// <summary>
        /// Property names use snake_case to match config.json keys, since JavaScriptSerializer
        /// binds by name; renaming one silently leaves it at its default.
        /// </summary>
        public string name          { get; set; } // 모델명 (예: C1100)
        public string ip            { get; set; }
        public string protocol      { get; set; }
        /// <summary>
        /// Missing numeric keys deserialize to zero, so callers see port 0 rather than an error.
        /// </summary>
        public int    web_port      { get; set; }
        public int    openapi_port  { get; set; }

        /// <summary>
        /// 콤보 박스 표시용 문자열입니다.
        /// "C1100 (172.18.136.26)" → "C1100"으로 변환합니다.
        /// </summary>
        public override string ToString()
        {
            // A null or empty name yields an empty string, so the combo box shows a blank entry
            // instead of throwing.
            if (string.IsNullOrEmpty(name)) return "";
            return Regex.Replace(name, @"\s*\(\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\)", "").Trim();
        }
    }

    /// <summary>
    /// config.json의 ftp_defaults 객체에 대응하는 FTP 기본 설정입니다.
    /// </summary>
    public class FtpDefaultsConfig
    {
        public int    port                 { get; set; }
        public string path                 { get; set; }
        public bool   anonymous            { get; set; }
        public string anonymous_username   { get; set; }
        public string anonymous_password   { get; set; }
        public bool   register_main_favorite { get; set; }
        public bool   pasv_mode            { get; set; }
        public string scan_folder_name     { get; set; }
    }

    /// <summary>
    /// config.json의 scan_utility 객체에 대응하는 스캔 유틸리티 설치 설정입니다.
    /// </summary>
    public class ScanUtilityConfig
    {
        public string       installer_dir    { get; set; }
        /// <summary>
        /// Lists stay null when the key is absent from config.json.
        /// </summary>
        public List<string> installer_filenames { get; set; }
        public string       silent_args      { get; set; }
        public List<string> detect_keywords  { get; set; }
        public List<string> detect_exe_names { get; set; }
    }

    /// <summary>
    /// config.json의 auth 객체에 대응하는 자격 증명 설정입니다.
    /// </summary>
    public class AuthConfig
    {
        public bool   require_login { get; set; }
        public string admin_id      { get; set; }
        public string admin_pw      { get; set; }
    }

    /// <summary>
    /// config.json 파일의 전체 구조에 대응하는 최상위 설정 클래스입니다.
    /// </summary>
    public class AppConfig
    {
        public List<PrinterModelConfig> models        { get; set; }
        public FtpDefaultsConfig        ftp_defaults  { get; set; }
        public ScanUtilityConfig        scan_utility  { get; set; }
        public AuthConfig               auth          { get; set; }
    }
}
