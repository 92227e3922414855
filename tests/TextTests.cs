/*
 * Tests text sources: tooltip sections read from a Shift-JIS ini file written beside the test
 * assembly, message lookup by key, and log lines read back through AdapterInfoTests.ReadLog.
 */
using System;
using System.IO;
using System.Text;
using calrivex.OpenSTAGE.Common;
using Xunit;

namespace calrivex.OpenSTAGE.Common.Tests
{
    /// <summary>
    /// ツールチップ・メッセージ・ログのテスト
    /// </summary>
    public class TextTests
    {
        [Fact]
        public void ToolTip_ReadsEachSectionOfTheFileBesideTheCaller()
        {
            string dir = Path.GetDirectoryName(typeof(TextTests).Assembly.Location);
            // The file is written in Shift-JIS, and the BOTTOM entry has spaces around '=', which
            // the expected value shows are trimmed away.
            File.WriteAllText(Path.Combine(dir, FormToolTip_dd.TT_DD_FNAME),
                "[TOP]\r\nbtnPen=上のペン\r\n[MIDDLE]\r\nbtnPen=中のペン\r\n[BOTTOM]\r\nbtnPen = 下のペン\r\n",
                Encoding.GetEncoding("shift_jis"));

            FormToolTip.ReadIniFile(FormToolTip_dd.TT_DD_FNAME);

            Assert.Equal("上のペン", FormToolTip.GetTopMessage(FormToolTip_dd.TT_DD_KEY_PEN));
            Assert.Equal("中のペン", FormToolTip.GetMiddleMessage(FormToolTip_dd.TT_DD_KEY_PEN));
            Assert.Equal("下のペン", FormToolTip.GetBottomMessage(FormToolTip_dd.TT_DD_KEY_PEN));
            // A key that is missing from a section gives an empty string.
            Assert.Equal("", FormToolTip.GetTopMessage(FormToolTip_dd.TT_DD_KEY_ERASER));
        }

        [Fact]
        public void GetMessage_MessageIniOverridesTheBuiltInText()
        {
            Assert.Equal("Quit now?", MessageProperties.GetMessage(MessageProperties.MSG_KEYINF_CLOSE));
            Assert.Equal("別のファイルを開く前にデータを保存しますか？", MessageProperties.GetMessage(MessageProperties.MSG_KEYINF_OPEN));
            // An unknown message key gives an empty string.
            Assert.Equal("", MessageProperties.GetMessage("NoSuchKey"));
        }

        [Fact]
        public void WriteLog_AppendsAStampedLineToTheMonthlyShiftJisFile()
        {
            // The Guid makes the line unique, so the pattern can only match this run's entry.
            string message = "ログ " + Guid.NewGuid();

            MessageProperties.writeLog("test_", message);

            // The expected line is a date, a time with milliseconds, a tab, and then the message.
            Assert.Matches(@"\d{4}/\d\d/\d\d \d\d:\d\d:\d\d:\d{3}\t" + message, AdapterInfoTests.ReadLog("test_"));
        }
    }
}
