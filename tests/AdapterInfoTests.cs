/*
 * Tests the loading and saving of the settings classes with xUnit, each test in its own temporary
 * folder. A test writes an XML file, builds an adapter on it (the constructor reads the file),
 * changes values, saves with updateXML, then builds a second adapter on the same path and checks
 * what came back. xUnit creates a new instance of this class for every test, so the constructor
 * and Dispose run once per test. The AdapterInfo_pp tests check static members, so values set
 * through one instance are read back through the class.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using calrivex.OpenSTAGE.Common;
using Xunit;

namespace calrivex.OpenSTAGE.Common.Tests
{
    /// <summary>
    /// 設定ファイル（AppSettings_*.xml）の読込み・保存のテスト
    /// </summary>
    public class AdapterInfoTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives the Guid as 32 hex digits with no hyphens, so each test instance
        /// gets a fresh folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "adapterinfo_" + Guid.NewGuid().ToString("N"));
        private readonly Point _default = new Point(11, 22);

        public AdapterInfoTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes the settings files the test wrote.
            Directory.Delete(_dir, true);
        }

        private string WriteSettings(string name, string xml)
        {
            string path = Path.Combine(_dir, name);
            // Encoding.UTF8 writes a byte order mark, and the XML reader uses it to detect the
            // encoding.
            File.WriteAllText(path, xml, Encoding.UTF8);
            return path;
        }

        internal static string ReadLog(string prefix)
        {
            // The log name is the prefix followed by the year and month as six digits, so ReadLog
            // finds the current month's file.
            string path = Path.Combine(Path.GetTempPath(), CommonProperties.COMPANYNAME, CommonProperties.FLDNAME,
                prefix + DateTime.Now.ToString("yyyyMM") + ".log");
            return File.ReadAllText(path, Encoding.GetEncoding("shift_jis"));
        }

        [Fact]
        public void Core_SavedLocationAndModeComeBack_AdaptermaxCappedAndBadModeIgnored()
        {
            // The file holds a mode of 7 and an adaptermax of 12. The test expects the 7 to be
            // rejected, leaving mode at 0, and the 12 to be capped at 9.
            string path = WriteSettings("AppSettings_Core.xml",
                "<openstage_core><mode>7</mode><adaptermax>12</adaptermax></openstage_core>");

            AdapterInfo_core core = new AdapterInfo_core(_default, path);
            Assert.Equal(0, core.Mode);
            Assert.Equal(9, core.Adaptermax);

            // The reread below expects the saved location, mode and control type. FormVLocation is
            // never set here, so it is expected to still equal the constructor default.
            core.updateXML(new Point(30, 40), 2, FormType.ControlType.H1);

            AdapterInfo_core reread = new AdapterInfo_core(_default, path);
            Assert.Equal(new Point(30, 40), reread.ToolboxMinLocation);
            Assert.Equal(2, reread.Mode);
            Assert.Equal(9, reread.Adaptermax);
            Assert.Equal(FormType.ControlType.H1, reread.BtnFtypeChange);
            Assert.Equal(_default, reread.FormVLocation);
        }

        [Fact]
        public void Core_MissingFile_KeepsDefaultsAndLogs()
        {
            string path = Path.Combine(_dir, "missing_core.xml");

            // The file does not exist, so the default values and locations are expected to remain.
            AdapterInfo_core core = new AdapterInfo_core(_default, path);

            Assert.Equal(0, core.Mode);
            Assert.Equal(5, core.Adaptermax);
            Assert.Equal(_default, core.FormHLocation);
            // A save without an existing file is expected to return false and not create the file.
            Assert.False(core.updateXML(FormType.ControlType.V1));
            Assert.False(File.Exists(path));
            // The read failure is expected in the core log, together with the file path.
            Assert.Contains(path, ReadLog(MessageProperties.LOG_NAME_CORE));
        }

        [Fact]
        public void Prese_RoundTrip_KeepsSheetsBoundsAndFolder()
        {
            // Only basezoom is stored. Every other element takes its default when the file is
            // read.
            string path = WriteSettings(AdapterInfo_prese.APPSETTINGS_FNAME, "<openstage_prese><basezoom>1.5</basezoom></openstage_prese>");
            AdapterInfo_prese prese = new AdapterInfo_prese(_default, path);
            prese.ProjectorSheet.Add("p1");
            prese.DocCameraSheet.Add("d1");
            prese.TracingSheet.Add("t1");
            prese.TracingSheet.Add("t2");
            prese.FormVLocation = new Point(5, 6);

            // 小数点がカンマのカルチャで保存しても縮尺値が失われないこと
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator. Because the zoom is written with
            // InvariantCulture, the reread must still give 1.5. The finally block restores the
            // culture for later code on this thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // _dir exists, so on reread it passes the Directory.Exists check and becomes
                // OpenDirectory.
                prese.updateXML(new Rectangle(10, 20, 400, 300), _dir, FormType.ControlType.H2);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            AdapterInfo_prese reread = new AdapterInfo_prese(_default, path);
            Assert.Equal(1.5f, reread.Basezoom);
            Assert.Equal(new[] { "p1" }, reread.ProjectorSheet);
            Assert.Equal(new[] { "d1" }, reread.DocCameraSheet);
            Assert.Equal(new[] { "t1", "t2" }, reread.TracingSheet);
            Assert.Equal(new Rectangle(10, 20, 400, 300), reread.Mainformbounds);
            Assert.Equal(new Point(5, 6), reread.FormVLocation);
            Assert.Equal(_dir, reread.OpenDirectory);
            Assert.Equal(FormType.ControlType.H2, reread.BtnFtypeChange);
        }

        [Fact]
        public void Prese_MinsizeOfFiveOrLessIsIgnored()
        {
            // A stored 5 fails the check for values above 5 and leaves the default of 20, while 6
            // is accepted.
            Assert.Equal(20, new AdapterInfo_prese(_default, WriteSettings("p5.xml", "<openstage_prese><minsize>5</minsize></openstage_prese>")).Minsize);
            Assert.Equal(6, new AdapterInfo_prese(_default, WriteSettings("p6.xml", "<openstage_prese><minsize>6</minsize></openstage_prese>")).Minsize);
        }

        [Fact]
        public void Dd_RoundTrip_KeepsProjectorSheetsAndFolder()
        {
            string path = WriteSettings(AdapterInfo_dd.APPSETTINGS_FNAME, "<openstage_dd />");
            AdapterInfo_dd dd = new AdapterInfo_dd(_default, path);
            dd.ProjectorSheet.Add("a1");
            dd.ProjectorSheet.Add("a2");
            dd.Quality = 1;
            dd.FormHLocation = new Point(7, 8);

            // This save is expected to write the sheets, the quality, the location, the folder and
            // the control type, all of which the reread below checks.
            dd.updateXML(_dir, FormType.ControlType.V1);

            AdapterInfo_dd reread = new AdapterInfo_dd(_default, path);
            Assert.Equal(new[] { "a1", "a2" }, reread.ProjectorSheet);
            Assert.Equal(1, reread.Quality);
            Assert.Equal(new Point(7, 8), reread.FormHLocation);
            Assert.Equal(_dir, reread.OpenDirectory);
            Assert.Equal(FormType.ControlType.V1, reread.BtnFtypeChange);
        }

        [Fact]
        public void Dd_MinsizeOfFiveOrLessIsIgnored()
        {
            Assert.Equal(20, new AdapterInfo_dd(_default, WriteSettings("d5.xml", "<openstage_dd><minsize>5</minsize></openstage_dd>")).Minsize);
            Assert.Equal(6, new AdapterInfo_dd(_default, WriteSettings("d6.xml", "<openstage_dd><minsize>6</minsize></openstage_dd>")).Minsize);
        }

        [Fact]
        public void Pp_RoundTrip_KeepsMarginPaperAndSlide()
        {
            string path = WriteSettings("AppSettings_PP.xml", "<openstage_pp />");
            AdapterInfo_pp pp = new AdapterInfo_pp(_default, path, new AdapterInfo_pp.SpaceInfo(),
                new AdapterInfo_pp.SpaceInfo(), new AdapterInfo_pp.PPInfo());
            // The file is empty, so the first construction is expected to report a first start-up.
            Assert.True(AdapterInfo_pp.IsFirstStartUp);

            // The reread below expects the second argument back as SpaceLeft and the fourth as
            // SpaceBottom.
            AdapterInfo_pp.MarginInfo.setSpaceInfo(10, 20, 30, 40);
            AdapterInfo_pp.PaperInfo.setSpaceInfo(5, 6, 7, 8);
            AdapterInfo_pp.PpInfo.setPowerPointInfo("A4", 1, 0, 210, 297);
            AdapterInfo_pp.PscreenInfo.setSizeInfo(800, 600);
            AdapterInfo_pp.IsSetPaper = true;
            Assert.True(pp.updateXML(FormType.ControlType.H1));

            // The new instance is not kept. Its constructor fills the static members that the
            // asserts read.
            new AdapterInfo_pp(_default, path, new AdapterInfo_pp.SpaceInfo(),
                new AdapterInfo_pp.SpaceInfo(), new AdapterInfo_pp.PPInfo());
            Assert.False(AdapterInfo_pp.IsFirstStartUp);
            Assert.Equal("20", AdapterInfo_pp.MarginInfo.SpaceLeft);
            Assert.Equal("40", AdapterInfo_pp.MarginInfo.SpaceBottom);
            Assert.Equal("7", AdapterInfo_pp.PaperInfo.SpaceRight);
            Assert.Equal("A4", AdapterInfo_pp.PpInfo.PpSize);
            Assert.Equal("1", AdapterInfo_pp.PpInfo.PpDirection);
            Assert.Equal("297", AdapterInfo_pp.PpInfo.PaperHeight);
            Assert.Equal("800", AdapterInfo_pp.PscreenInfo.SizeInfoWidth);
        }

        [Fact]
        public void Pp_InvalidSlideDirectionIsRejected()
        {
            // The direction attribute is "2", which the test expects to be rejected.
            string path = WriteSettings("pp_bad.xml",
                "<openstage_pp><powerpointInfo sizename=\"A4\" direction=\"2\" type=\"0\" paperWidth=\"210\" paperHeight=\"297\" ppWidth=\"1\" ppHeight=\"1\" /></openstage_pp>");
            AdapterInfo_pp.PPInfo defaults = new AdapterInfo_pp.PPInfo();

            new AdapterInfo_pp(_default, path, new AdapterInfo_pp.SpaceInfo(), new AdapterInfo_pp.SpaceInfo(), defaults);

            // Assert.Same checks that PpInfo is still the defaults object passed in, so nothing
            // from the rejected file was applied and IsFirstStartUp stays true.
            Assert.Same(defaults, AdapterInfo_pp.PpInfo);
            Assert.True(AdapterInfo_pp.IsFirstStartUp);
        }
    }
}
