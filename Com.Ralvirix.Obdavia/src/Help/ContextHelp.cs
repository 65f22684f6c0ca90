/*
 * Finds the help folder for the current UI culture under the application's base directory and
 * opens a named help file from it with the shell. A failure is logged rather than thrown.
 */
using log4net;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;

namespace Com.Ralvirix.Obdavia.Help
{
    public static class ContextHelp
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ContextHelp));

        public static readonly string HelpDataDirectory
            = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help");

        public static readonly string FallbackLanguage = "en";

        /// <summary>
        /// Three folders are tried in order: the full culture name, then the two-letter language
        /// code, then the fallback. For pt-BR that is help/pt-BR, then help/br, then help/en. The
        /// fallback path is returned even when it does not exist.
        /// </summary>
        public static string GetLocalizedHelpDataDirectory() {
            string locale = CultureInfo.CurrentUICulture.Name;
            string cultureCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // Manually translate pt-BR to br for the culture code since its too hard with MS default
            if (cultureCode.ToLower() == "pt") {
                cultureCode = "br";
            }
            string directory = Path.Combine(HelpDataDirectory, locale);
            if (!Directory.Exists(directory)) {
                directory = Path.Combine(HelpDataDirectory, cultureCode);
            }
            if (!Directory.Exists(directory)) {
                directory = Path.Combine(HelpDataDirectory, FallbackLanguage);
            }
            return directory;
        }

        public static void OpenHelp(string helpFileName){
            try{
                // The path is opened with its associated program. A missing file or a missing
                // handler ends in the catch and is only logged.
                Process.Start(Path.Combine(ContextHelp.GetLocalizedHelpDataDirectory(), helpFileName));
            }catch( Exception ex ){
                log.Error(   String.Format("Can not open help file.\n\nHelp file: {0}", helpFileName ), ex );
            }
        }
    }
}
