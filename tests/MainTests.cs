/*
 * Tests that run the real Main window on a dedicated STA thread and act on it only through its
 * controls, then check control text, slider positions, files written and values saved in the
 * registry. Each test instance starts with the saved-settings registry key deleted and its own
 * temporary folder. WithForm runs a job once the form is shown and then closes it, while
 * OnUiThread hosts the message loop. Any exception raised on that thread is captured and rethrown
 * on the test thread. Modal file dialogs are answered by a WinForms timer whose ticks still run
 * inside the dialog's modal loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace UI.Tests
{
    /// <summary>
    /// Drives the real window through its controls, as a user would.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// Registry subkey under the current user where Export saves settings; ExportedSetting
        /// reads values from it.
        /// </summary>
        private const string Key = @"Software\RenmeRex\Baker";
        /// <summary>
        /// The Guid in "N" format gives each test instance a folder of its own, so tests never
        /// share files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "EdgeBakerTests-" + Guid.NewGuid().ToString("N"));

        public MainTests()
        {
            // Each test starts as a first run: no saved settings.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void StartOpensTheWindowWithFirstRunSettings()
        {
            string[] texts = null;
            int[] positions = null;
            OnUiThread(() =>
            {
                // Program.Main blocks in its message loop, so this UI-thread timer is what
                // inspects the window once it is up, 100 ms after the loop starts.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    // Takes the first open form as the window that Program.Main showed.
                    var form = (Main)Application.OpenForms[0];
                    texts = Texts(form);
                    positions = Positions(form);
                    form.Close();
                };
                timer.Start();
                // Runs the program's non-public static entry point by reflection; it returns only
                // after the tick closes the form.
                typeof(Main).Assembly.GetType("UI.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            });
            // First-run values, in the order Texts reads them: two empty paths, threshold 0.0,
            // contrast 0.5 and resolution 1024.
            Assert.Equal(new[] { "", "", "0.0", "0.5", "1024" }, texts);
            // Slider positions that match those values: 0 for 0.0, 5 for 0.5 and 3 for 1024.
            Assert.Equal(new[] { 0, 5, 3 }, positions);
        }

        [Fact]
        public void PickInputPutsTheChosenFileInTheBoxAndCancelLeavesIt()
        {
            string gmt = Write("mesh.gmt", new byte[] { 1, 2, 3 });
            WithForm(form =>
            {
                Assert.Equal(new[] { "GMT Files", "Any File" }, AnswerDialog(form, "_pickInput", gmt, "Open"));
                Assert.Equal(gmt, form.Controls["_gmtInput"].Text);
                // Cancel must leave the box holding the earlier pick.
                AnswerDialog(form, "_pickInput", Path.Combine(_dir, "other.gmt"), "Cancel");
                Assert.Equal(gmt, form.Controls["_gmtInput"].Text);
            });
        }

        [Fact]
        public void PickOutputPutsTheChosenPathInTheBox()
        {
            string png = Path.Combine(_dir, "edges.png");
            WithForm(form =>
            {
                Assert.Equal(new[] { "PNG Files", "Any File" }, AnswerDialog(form, "_pickOutput", png, "Save"));
                Assert.Equal(png, form.Controls["_pngOutput"].Text);
            });
        }

        [Fact]
        public void ExportWritesAPngOfTheChosenResolution()
        {
            string png = Path.Combine(_dir, "edges.png");
            WithForm(form =>
            {
                Fill(form, Write("mesh.gmt", new byte[] { 0, 200, 10, 90, 255, 3 }), png, "0.1", "0.6", "256");
                Click(form, "_export");
            });
            // Offset 16 is the 8-byte PNG signature plus the header chunk's 4-byte length and
            // 4-byte type, so the width sits at 16 and the height at 20.
            byte[] bytes = File.ReadAllBytes(png);
            // A PNG's header chunk holds the width and then the height, each four bytes big-endian.
            Assert.Equal(256, BigEndian(bytes, 16));
            Assert.Equal(256, BigEndian(bytes, 20));
        }

        [Fact]
        public void ExportSavesTheSettingsThatTheNextStartShows()
        {
            string gmt = Write("mesh.gmt", new byte[] { 7, 8, 9 });
            string png = Path.Combine(_dir, "edges.png");
            WithForm(form =>
            {
                Fill(form, gmt, png, "0.2", "0.9", "512");
                Click(form, "_export");
            });
            // A second, fresh window must load what the first one's Export saved.
            WithForm(form =>
            {
                Assert.Equal(new[] { gmt, png, "0.2", "0.9", "512" }, Texts(form));
                // The threshold and contrast sliders count tenths, so 0.2 is 2 and 0.9 is 9, and
                // 512 is resolution position 2.
                Assert.Equal(new[] { 2, 9, 2 }, Positions(form));
            });
        }

        [Fact]
        public void ExportWithNoInputFileWritesNoPng()
        {
            string png = Path.Combine(_dir, "edges.png");
            WithForm(form =>
            {
                Fill(form, "", png, "0.1", "0.5", "128");
                Click(form, "_export");
            });
            // With an empty input box, Export creates no output file.
            Assert.False(File.Exists(png));
        }

        [Fact]
        public void ThresholdBoxAndSliderStayInStep()
        {
            WithForm(form =>
            {
                form.Controls["_threshText"].Text = "0.73";
                Assert.Equal(7, Slider(form, "_threshSlider").Value);
                Assert.Equal("0.73", form.Controls["_threshText"].Text);
                // ExportedSetting shows that the box keeps "0.73" rather than being rounded to the
                // slider's 0.7.
                Assert.Equal("0.73", ExportedSetting(form, "EdgeMap.Threshold"));

                // Text that does not parse stays in the box, but the slider and the saved value
                // keep the last valid number.
                form.Controls["_threshText"].Text = "0.7x";
                Assert.Equal("0.7x", form.Controls["_threshText"].Text);
                Assert.Equal("0.73", ExportedSetting(form, "EdgeMap.Threshold"));

                Slider(form, "_threshSlider").Value = 3;
                // Moving the slider rewrites the box as tenths, here 3 becomes "0.3".
                Assert.Equal("0.3", form.Controls["_threshText"].Text);
            });
        }

        [Fact]
        public void ResolutionBoxAndSliderStayInStep()
        {
            WithForm(form =>
            {
                form.Controls["_resText"].Text = "2048";
                // The tests treat position n as 128 doubled n times, so 2048 is 4 and position 6
                // is 8192.
                Assert.Equal(4, Slider(form, "_resSlider").Value);

                form.Controls["_resText"].Text = "1000";
                // 1000 falls between 512 and 1024 and lands on position 3, yet the saved value
                // stays exactly 1000.
                Assert.Equal(3, Slider(form, "_resSlider").Value);
                Assert.Equal("1000", ExportedSetting(form, "EdgeMap.Resolution"));

                form.Controls["_resText"].Text = "";
                Assert.Equal("", form.Controls["_resText"].Text);
                Assert.Equal("1000", ExportedSetting(form, "EdgeMap.Resolution"));

                form.Controls["_resText"].Text = "2";
                // A value below 128 puts the slider at its lowest position, 0.
                Assert.Equal(0, Slider(form, "_resSlider").Value);

                Slider(form, "_resSlider").Value = 6;
                Assert.Equal("8192", form.Controls["_resText"].Text);
            });
        }

        private static string[] Texts(Main form)
        {
            // The order matches the expected arrays in the assertions.
            return new[] { "_gmtInput", "_pngOutput", "_threshText", "_contrastText", "_resText" }.Select(n => form.Controls[n].Text).ToArray();
        }

        private static int[] Positions(Main form)
        {
            return new[] { "_threshSlider", "_contrastSlider", "_resSlider" }.Select(n => Slider(form, n).Value).ToArray();
        }

        private static TrackBar Slider(Main form, string name)
        {
            return (TrackBar)form.Controls[name];
        }

        private static void Click(Main form, string name)
        {
            ((Button)form.Controls[name]).PerformClick();
        }

        private static void Fill(Main form, string gmt, string png, string threshold, string contrast, string resolution)
        {
            // Setting Text raises TextChanged, so the form reacts as it would to typing.
            form.Controls["_gmtInput"].Text = gmt;
            form.Controls["_pngOutput"].Text = png;
            form.Controls["_threshText"].Text = threshold;
            form.Controls["_contrastText"].Text = contrast;
            form.Controls["_resText"].Text = resolution;
        }

        /// <summary>
        /// Presses Export with no input file, so nothing is baked, and reads back the value that
        /// Export saved.
        /// </summary>
        private static string ExportedSetting(Main form, string name)
        {
            // Clearing the input means Export bakes nothing but still saves the other settings;
            // the form's input box is left empty afterwards.
            form.Controls["_gmtInput"].Text = "";
            Click(form, "_export");
            return Registry.CurrentUser.OpenSubKey(Key).GetValue(name).ToString();
        }

        /// <summary>
        /// Clicks the button, then answers the modal file dialog that it opens: types the path into
        /// the file name box and presses the dialog's button of that text. Returns the filter's
        /// entries that the dialog offered.
        /// </summary>
        private static string[] AnswerDialog(Main form, string button, string path, string press)
        {
            // Filled in by the timer tick, which runs while Click below is still blocked in the
            // dialog.
            string[] filter = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The dialog has not appeared until some open form other than the main window
                // exists, so ticks return early until then.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (dialog == null)
                    return;
                timer.Stop();
                var controls = dialog.Controls.Cast<Control>().ToList();
                // The dialog's file type list is the DropDownList combo box, and its file name box
                // is the DropDown one.
                ComboBox types = controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDownList);
                filter = types.Items.Cast<object>().Select(types.GetItemText).ToArray();
                controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                controls.OfType<Button>().First(b => b.Text == press).PerformClick();
            };
            timer.Start();
            // Returns only after the dialog closes, by which time the tick has recorded the
            // filter.
            Click(form, button);
            return filter;
        }

        /// <summary>
        /// Shows a new Main as the program does, runs the job once it is shown, then closes it.
        /// </summary>
        private static void WithForm(Action<Main> job)
        {
            OnUiThread(() =>
            {
                var form = new Main();
                ExceptionDispatchInfo failure = null;
                // Shown fires once the window is visible, so the job sees fully built controls.
                form.Shown += (s, e) =>
                {
                    // The failure is caught so that the form still closes and Application.Run
                    // returns instead of hanging the test.
                    try { job(form); }
                    catch (Exception x) { failure = ExceptionDispatchInfo.Capture(x); }
                    form.Close();
                };
                Application.Run(form);
                // Rethrowing through ExceptionDispatchInfo keeps the job's original stack trace.
                if (failure != null)
                    failure.Throw();
            });
        }

        private static void OnUiThread(Action start)
        {
            ExceptionDispatchInfo failure = null;
            var thread = new Thread(() =>
            {
                try { start(); }
                catch (Exception x) { failure = ExceptionDispatchInfo.Capture(x); }
            });
            // WinForms and the common file dialogs need a single-threaded apartment, and the
            // apartment must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Waits until the message loop has ended, so the results are complete when they are
            // read.
            thread.Join();
            if (failure != null)
                failure.Throw();
        }

        private string Write(string name, byte[] bytes)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        private static int BigEndian(byte[] bytes, int at)
        {
            // For example, bytes 0, 0, 1, 0 give 256.
            return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
        }
    }
}
