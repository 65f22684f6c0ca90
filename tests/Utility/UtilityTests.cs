/*
 * Tests for the Utility helpers: SecurityHelper encryption, XML and encrypted serialization, unit
 * conversion, rounding and forced directory deletion. Each test instance creates its own temp
 * folder in the constructor and removes it in Dispose through FileUtils.ForceDeleteDirectory.
 * Every file test writes under _dir, so a run leaves nothing behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.Utility.Helper;
using Xunit;

namespace MediaManagementTool.Tests.Utility
{
    /// <summary>
    /// Plain type for the XML round trips, serialized through its public properties.
    /// </summary>
    public class Sample
    {
        public string Name { get; set; }
        public List<int> Values { get; set; }
    }

    /// <summary>
    /// DataContract type for SecureSerializer, in which only the DataMember Items property is
    /// serialized, with Sample objects as its values.
    /// </summary>
    [DataContract]
    public class SecureSample
    {
        [DataMember]
        public SerializableDictionary<string, Sample> Items { get; set; }
    }

    public class UtilityTests : IDisposable
    {
        /// <summary>
        /// The random suffix gives each test instance its own folder, so tests never share files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "UtilityTests_" + Guid.NewGuid().ToString("N"));

        public UtilityTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => FileUtils.ForceDeleteDirectory(_dir);

        /// <summary>
        /// Empty text, text with control characters and backslashes, and non-ASCII text must all
        /// come back unchanged, and even empty text must encrypt to non-empty bytes.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("Backup_Restore\r\n\\Master\\a.xml")]
        [InlineData("用紙 – Größe")]
        public void SecurityHelper_round_trips_text_with_the_programs_key(string text)
        {
            // A second helper built from the same key decrypts the data, so the round trip does
            // not rely on state kept inside one instance.
            var helper = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey());
            var data = helper.Encrypt(text);
            Assert.NotEmpty(data);
            Assert.Equal(text, new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey()).Decrypt(data));
        }

        [Fact]
        public void SecurityHelper_refuses_data_encrypted_with_another_key_or_altered()
        {
            // Data encrypted under a different key must make Decrypt throw CryptographicException.
            var data = new SecurityHelper("another key").Encrypt("secret");
            var helper = new SecurityHelper(SecurityKeyWrapper.GetSecurityPassKey());
            Assert.Throws<CryptographicException>(() => helper.Decrypt(data));
            var altered = helper.Encrypt("secret");
            // Flipping a single bit at index 20 must also be detected, and the test relies on the
            // encrypted output being at least 21 bytes long.
            altered[20] ^= 1;
            Assert.Throws<CryptographicException>(() => helper.Decrypt(altered));
        }

        [Fact]
        public void XmlHelper_round_trips_in_memory_and_through_a_new_folder()
        {
            var sample = new Sample { Name = "A4", Values = new List<int> { 2100, 2970 } };
            var copy = XmlHelper.DeserializeFromMemory<Sample>(XmlHelper.SerializerToMemory(sample));
            Assert.Equal(sample.Name, copy.Name);
            Assert.Equal(sample.Values, copy.Values);

            // The "sub" folder does not exist yet, so Serialize must create it and report success.
            var path = Path.Combine(_dir, "sub", "sample.xml");
            Assert.True(XmlHelper.Serialize(sample, path));
            Assert.Equal(sample.Values, XmlHelper.Deserialize<Sample>(path).Values);
        }

        [Fact]
        public void SecureSerializer_round_trips_encrypted_and_gives_null_for_a_missing_file()
        {
            // The "User" folder is also new, and Serialize must create it before it writes the
            // file.
            var path = Path.Combine(_dir, "User", "LocalUser.dat");
            var obj = new SecureSample { Items = new SerializableDictionary<string, Sample> { ["id1"] = new Sample { Name = "admin" } } };
            SecureSerializer.Serialize(obj, path);

            // The raw file decoded as UTF-8 must not contain the plain name, which shows that the
            // content is not stored as readable text.
            Assert.DoesNotContain("admin", Encoding.UTF8.GetString(File.ReadAllBytes(path)));
            Assert.Equal("admin", SecureSerializer.Deserialize<SecureSample>(path).Items["id1"].Name);
            // A missing file yields null instead of an exception.
            Assert.Null(SecureSerializer.Deserialize<SecureSample>(Path.Combine(_dir, "missing.dat")));
        }

        /// <summary>
        /// InlineData can carry only constants, so each theory row names its conversion and this
        /// table maps that name to the extension call.
        /// </summary>
        private static readonly Dictionary<string, Func<double, double>> Conversions = new Dictionary<string, Func<double, double>>
        {
            ["ToInchFromMm"] = v => v.ToInchFromMm(),
            ["ToInchFromMmFloor"] = v => v.ToInchFromMm(RoundMode.Floor),
            ["ToInchFromMmCeiling"] = v => v.ToInchFromMm(RoundMode.Ceiling),
            ["ToMmFromInch"] = v => v.ToMmFromInch(),
            ["ToMmFromInchInChangePaperSize"] = v => v.ToMmFromInchInChangePaperSize(),
            ["ToPointFromMm"] = v => v.ToPointFromMm(),
            ["ToMmFromPoint"] = v => v.ToMmFromPoint(),
            ["ToPointFromToolSize"] = v => v.ToPointFromToolSize(),
            ["ToToolSizeFromPoint"] = v => v.ToToolSizeFromPoint(),
            ["ToMillFromToolSize"] = v => v.ToMillFromToolSize(),
            ["ToToolSizeFromMilli"] = v => v.ToToolSizeFromMilli(),
        };

        /// <summary>
        /// Worked values: 215.9 mm divided by 25.4 gives 8.5 in; 100 mm is 3.937 in, which floors
        /// to 3.93 and ceils to 3.94; 25.4 mm is 72 pt; tool sizes are tenths of a millimetre, so
        /// 2794 is 279.4 mm, which is 792 pt.
        /// </summary>
        [Theory]
        [InlineData("ToInchFromMm", 215.9, 8.5)]
        [InlineData("ToInchFromMm", 296.8, 11.69)]
        [InlineData("ToInchFromMmFloor", 100, 3.93)]
        [InlineData("ToInchFromMmCeiling", 100, 3.94)]
        [InlineData("ToMmFromInch", 8.5, 215.9)]
        [InlineData("ToMmFromInchInChangePaperSize", 11.69, 296.8)]
        [InlineData("ToPointFromMm", 25.4, 72)]
        [InlineData("ToMmFromPoint", 36, 12.7)]
        [InlineData("ToPointFromToolSize", 2794, 792)]
        [InlineData("ToToolSizeFromPoint", 792, 2794)]
        [InlineData("ToMillFromToolSize", 2159, 215.9)]
        [InlineData("ToToolSizeFromMilli", 21.59, 215.9)]
        public void MathUtils_converts_units(string conversion, double value, double expected)
        {
            // Assert.Equal on doubles is exact, so each conversion must land on the expected value
            // with no leftover fraction.
            Assert.Equal(expected, Conversions[conversion](value));
        }

        /// <summary>
        /// Rounding to one digit: Round sends halves away from zero, Up rounds away from zero and
        /// Down toward zero, while Ceiling rounds toward positive infinity and Floor toward
        /// negative infinity.
        /// </summary>
        [Theory]
        [InlineData(1.25, RoundMode.Round, 1.3)]
        [InlineData(-1.25, RoundMode.Round, -1.3)]
        [InlineData(1.21, RoundMode.Up, 1.3)]
        [InlineData(-1.21, RoundMode.Up, -1.3)]
        [InlineData(1.29, RoundMode.Down, 1.2)]
        [InlineData(-1.29, RoundMode.Down, -1.2)]
        [InlineData(-1.29, RoundMode.Ceiling, -1.2)]
        [InlineData(-1.21, RoundMode.Floor, -1.3)]
        public void MathUtils_rounds_to_digits_in_each_mode(double value, RoundMode mode, double expected)
        {
            Assert.Equal(expected, MathUtils.Round(value, 1, mode));
        }

        [Fact]
        public void FileUtils_ForceDeleteDirectory_removes_read_only_files()
        {
            // A read-only file sits two levels below Temp, and deleting Temp must still remove the
            // whole tree.
            var folder = Path.Combine(_dir, "Temp", "Backup_1");
            Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, "Header.dat");
            File.WriteAllText(file, "x");
            File.SetAttributes(file, FileAttributes.ReadOnly);

            FileUtils.ForceDeleteDirectory(Path.Combine(_dir, "Temp"));

            Assert.False(Directory.Exists(Path.Combine(_dir, "Temp")));
        }
    }
}
