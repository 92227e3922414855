/*
 * Tests ProcessUtil, the Functions helpers and CommonProperties.Trasparency. xUnit builds a new
 * instance for each test, so every test gets its own temporary folder. Dispose puts back the
 * current directory and deletes that folder. The process test relies on /bin/sleep and /proc, so
 * it runs only on Linux.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using calrivex.OpenSTAGE.Common;
using Xunit;

namespace calrivex.OpenSTAGE.Common.Tests
{
    /// <summary>
    /// プロセス・ファイル属性・共通関数のテスト
    /// </summary>
    public class UtilityTests : IDisposable
    {
        /// <summary>
        /// A new Guid gives each instance its own folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "utility_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The current directory is captured when the instance is built, before any test can change
        /// it.
        /// </summary>
        private readonly string _cwd = Environment.CurrentDirectory;

        public UtilityTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // startProcess moves the current folder to the program's folder
            Environment.CurrentDirectory = _cwd;
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ProcessUtil_StartsAProgramOnceWithItsQuotedArgument()
        {
            // The random eight-hex-digit suffix gives the copied program a name that no other
            // running process shares, which the first IsProcess assertion depends on.
            string exe = Path.Combine(_dir, "osw" + Guid.NewGuid().ToString("N").Substring(0, 8));
            File.Copy("/bin/sleep", exe);
            ProcessUtil util = new ProcessUtil(exe);
            Assert.False(util.IsProcess());

            // The argument 30 keeps sleep running for 30 seconds, which is long enough for the
            // checks below.
            Assert.True(util.startProcess("30"));
            Process started = util.GetProcess();
            try
            {
                Assert.NotNull(started);
                Assert.True(util.IsProcess());
                // /proc cmdline lists the arguments separated by NUL characters, so this expects
                // the program path followed by the single argument 30.
                Assert.Equal(exe + "\030\0", File.ReadAllText("/proc/" + started.Id + "/cmdline"));
                // A second start while the program is still running returns false.
                Assert.False(util.startProcess("30"));
            }
            finally
            {
                if (started != null)
                {
                    // Killing the process in finally, found by its id, stops sleep from outliving
                    // a test that fails.
                    Process.GetProcessById(started.Id).Kill();
                }
            }
        }

        [Fact]
        public void ProcessUtil_MissingProgramIsNotStarted()
        {
            ProcessUtil util = new ProcessUtil(Path.Combine(_dir, "missing"));

            Assert.False(util.startProcess("x"));
            // A program that cannot be found is reported through a non-empty ErrMessage.
            Assert.NotEqual("", util.ErrMessage);
        }

        [Fact]
        public void SetDirAttributesNORMAL_ClearsReadOnlyInTheWholeTree()
        {
            string sub = Directory.CreateDirectory(Path.Combine(_dir, "sub")).FullName;
            string file = Path.Combine(sub, "file.txt");
            File.WriteAllText(file, "x");
            File.SetAttributes(file, FileAttributes.ReadOnly);
            string errMsg = null;

            Assert.True(Functions.SetDirAttributesNORMAL(_dir, ref errMsg));
            // The file sits in a subfolder, so this checks that read-only is cleared in nested
            // folders too.
            Assert.Equal(0, (int)(File.GetAttributes(file) & FileAttributes.ReadOnly));
            // A folder that does not exist returns false.
            Assert.False(Functions.SetDirAttributesNORMAL(Path.Combine(_dir, "missing"), ref errMsg));
        }

        [Fact]
        public void ParseFloat_UsesTheInvariantCultureAndEmptyIsZero()
        {
            Assert.Equal(2.5f, Functions.ParseFloat("2.5"));
            Assert.Equal(0f, Functions.ParseFloat(""));
        }

        [Fact]
        public void Trasparency_ClampsAlphaAndKeepsTheColour()
        {
            Color colour = Color.FromArgb(10, 20, 30);

            // An alpha of -5 is clamped to 0 and 300 to 255, while the red, green and blue values
            // stay the same.
            Assert.Equal(Color.FromArgb(0, 10, 20, 30), CommonProperties.Trasparency(colour, -5));
            Assert.Equal(Color.FromArgb(255, 10, 20, 30), CommonProperties.Trasparency(colour, 300));
        }
    }
}
