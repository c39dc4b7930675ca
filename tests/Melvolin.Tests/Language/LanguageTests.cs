/*
 * Checks that LanguageHelper.Init picks the text a Lang value prints and writes one .lanPack file
 * per language into a fresh temporary directory, and that a key asked for and missing is saved
 * into the pack. LanguageHelper is static, so Dispose sets it back to ZHCN before deleting the
 * directory the tests used.
 */
using System;
using System.IO;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Xunit;

namespace Melvolin.Tests.Language
{
    public class LanguageTests : IDisposable
    {
        /// <summary>
        /// Ends with a separator because pack paths below are built by plain concatenation, as in
        /// dir + "en.lanPack".
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lang-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public LanguageTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            LanguageHelper.Init(dir, LanguageType.ZHCN);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SwitchingLanguageChangesTextAndKeepsItsPack()
        {
            Lang lang = new Lang { ZHCN = "角度X", EN = "Angle X" };

            LanguageHelper.Init(dir, LanguageType.ZHCN);
            Assert.Equal("角度X", lang.ToString());
            Assert.True(File.Exists(dir + "zh-cn.lanPack"));

            LanguageHelper.Init(dir, LanguageType.EN);
            Assert.Equal("Angle X", lang.ToString());

            // A key asked for and missing is stored in the pack and read back from it.
            Assert.Equal("Record", LanguageHelper.languagePackUtils.GetValue("Record", "main"));
            // Init runs again before the file is read, so the checks below see the key after the
            // pack is loaded anew.
            LanguageHelper.Init(dir, LanguageType.EN);
            Assert.Contains("<key>Record</key>", File.ReadAllText(dir + "en.lanPack"));
            Assert.Equal("Record", LanguageHelper.languagePackUtils.GetValue("Record", "main"));
        }

        [Fact]
        public void JapaneseUsesTheEnglishPackAndUnknownTypesFallBackToChinese()
        {
            // A Japanese start writes only en.lanPack, yet Lang still prints its own JAJP text.
            LanguageHelper.Init(dir, LanguageType.JAJP);
            Assert.True(File.Exists(dir + "en.lanPack"));
            Assert.False(File.Exists(dir + "zh-cn.lanPack"));
            Assert.Equal("ja", new Lang { ZHCN = "中", EN = "en", JAJP = "ja" }.ToString());

            // An unknown type, cast from 7, makes Lang fall back to its ZHCN text.
            LanguageHelper.LanguageType = (LanguageType)7;
            Assert.Equal("中", new Lang { ZHCN = "中", EN = "en" }.ToString());
        }
    }
}
