/*
 * Tests parsing the dongle's info XML, reading the machine ID, a ToolConfig save and load round
 * trip, LangParamsValue width switching and the AddOrUpdate extension. LangParamsValue is a shared
 * singleton, so that test puts it back to zh-CN.
 */
using FrameWork.GlobalCommon.CommonApplication;
using FrameWork.GlobalCommon.CommonMethods;
using Nova.SampleFrameWork.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Security.Tests
{
    public class ToolTests
    {
        [Fact]
        public void GetExpireTimeStamp_GivesExpDateOrMinusOneWhenPerpetual()
        {
            // {0} fills the inner license type, and exp_date is a Unix timestamp.
            string info = "<hasp_info><feature id=\"1\"><license><license>{0}</license><exp_date>1767225600</exp_date></license></feature></hasp_info>";
            Assert.Equal(1767225600, DogHelper.GetExpireTimeStamp(string.Format(info, "expiration")));
            // A perpetual licence gives -1 whatever exp_date holds.
            Assert.Equal(-1, DogHelper.GetExpireTimeStamp(string.Format(info, "perpetual")));
        }

        [Fact]
        public void GetUUID_GivesThisMachinesId()
        {
            Assert.False(string.IsNullOrWhiteSpace(DogHelper.GetUUID()));
        }

        [Fact]
        public void ToolConfig_SavesAndLoadsLanguageAndFailsOnMissingFile()
        {
            // The file sits in a new, uniquely named folder that does not exist before the save.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "ToolConfig.ini");
            try
            {
                Assert.True(ToolConfig.SaveConfigFile(path, new ToolConfig { LastLangExtern = "en-US" }));
                Assert.True(ToolConfig.LoadConfigFile(path, out ToolConfig config));
                Assert.Equal("en-US", config.LastLangExtern);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
            // After the folder is deleted, loading must fail and return null.
            Assert.False(ToolConfig.LoadConfigFile(path, out ToolConfig missing));
            Assert.Null(missing);
        }

        [Fact]
        public void SetLangChange_SetsWidthsAndRaisesPropertyChanged()
        {
            List<string> changed = new List<string>();
            LangParamsValue.Instance.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            LangParamsValue.Instance.SetLangChange("en-US");
            Assert.Equal(new double[] { 70, 130, 88 }, new double[] { LangParamsValue.Instance.TitleWidth, LangParamsValue.Instance.TabItemWidth, LangParamsValue.Instance.CorrectWidth });
            // Each width raises PropertyChanged exactly once, in this order.
            Assert.Equal(new[] { "TitleWidth", "TabItemWidth", "CorrectWidth" }, changed);
            LangParamsValue.Instance.SetLangChange("zh-CN");
            Assert.Equal(new double[] { 35, 85, 68 }, new double[] { LangParamsValue.Instance.TitleWidth, LangParamsValue.Instance.TabItemWidth, LangParamsValue.Instance.CorrectWidth });
        }

        [Fact]
        public void AddOrUpdate_AddsThenReplaces()
        {
            ConcurrentDictionary<string, int> dictionary = new ConcurrentDictionary<string, int>();
            dictionary.AddOrUpdate("key", 1);
            // The two-argument AddOrUpdate overwrites an existing key rather than keeping the
            // first value.
            dictionary.AddOrUpdate("key", 2);
            Assert.Equal(2, dictionary["key"]);
        }
    }
}
