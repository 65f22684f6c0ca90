using System;
using System.IO;
using System.Text;
using Com.Ralvirix.Obdavia.Utility.Helper;

namespace PaperLibraryEncrypt
{
    /// <summary>
    /// Encrypts each paper library source (*.xml in the source folder) with the program's own
    /// SecurityHelper key into "&lt;name&gt;.dat" in the target folder, the form
    /// PaperLibraryReader decrypts.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: PaperLibraryEncrypt <source folder> <target folder>");
                return 2;
            }
            var helper = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey());
            foreach (var source in Directory.GetFiles(args[0], "*.xml"))
            {
                string text = File.ReadAllText(source, Encoding.UTF8);
                byte[] data = helper.Encrypt(text);
                if (helper.Decrypt(data) != text)
                {
                    Console.Error.WriteLine("round trip failed: " + source);
                    return 1;
                }
                string target = Path.Combine(args[1], Path.GetFileNameWithoutExtension(source) + ".dat");
                File.WriteAllBytes(target, data);
                Console.WriteLine(target);
            }
            return 0;
        }
    }
}
