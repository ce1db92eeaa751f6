using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace UI
{
    public partial class Main : Form
    {
        /// <summary>
        /// Holds one setting that a slider (IntValue) and a text box (StrValue) share. Both views
        /// are derived from Value.
        /// </summary>
        public abstract class MappedDouble : INotifyPropertyChanged
        {
            private double _value;

            public abstract int IntValue { get; set; }

            public abstract string StrValue { get; set; }

            public double Value
            {
                get { return _value; }
                set
                {
                    _value = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    // Mono's bindings refresh a control only on these events, so both views follow.
                    IntValueChanged(this, EventArgs.Empty);
                    StrValueChanged(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Starts with an empty handler, so raising the event never needs a null check.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };
            public event EventHandler IntValueChanged = (sender, e) => { };
            public event EventHandler StrValueChanged = (sender, e) => { };
        }

        public class ResValue : MappedDouble
        {
            private const int MinValue = 128;

            public ResValue()
            {
                Value = MinValue;
            }

            public override int IntValue
            {
                // The slider position is the power of two above 128. For example, 1024 gives 3.
                // Clamped to the slider's 0 to 6, so that typed values outside 128..8192 still give
                // a valid position.
                get { return Math.Max(Math.Min((int)Math.Round(Math.Log(Value / MinValue) / Math.Log(2)), 6), 0); }
                // This is the inverse of the getter. With the slider maximum of 6, it spans 128 to
                // 8192. The position the value already has changes nothing, so a typed 1000 stays.
                set { if (value != IntValue) Value = MinValue << value; }
            }

            public override string StrValue
            {
                get { return Value.ToString(); }
                // Value changes only on a successful parse, so an emptied or partly typed box does not
                // throw from the binding.
                set { try { Value = double.Parse(value); } catch (Exception) { } }
            }
        }

        public class NrmValue : MappedDouble
        {
            private double _min;
            private double _max;
            private string _strBackup;

            public NrmValue(double min, double max)
            {
                Value = 0;
                _min = min;
                _max = max;
            }

            public override int IntValue
            {
                // Maps Value onto slider ticks 0 to 10, clamped so that typed values outside
                // min..max still give a valid position. For example, 0.5 in 0..1 gives 5.
                get { return Math.Max(Math.Min((int)Math.Round(10 * (Value - _min) / (_max - _min)), 10), 0); }
                set
                {
                    // The position the value already has changes nothing, so a typed 0.73 stays.
                    if (value == IntValue) return;
                    double mapped = (value / 10.0) * (_max - _min) + _min;
                    // Keeps the text box in step when the slider moves. Set before Value, whose
                    // change refreshes the box.
                    _strBackup = mapped.ToString();
                    Value = mapped;
                }
            }

            public override string StrValue
            {
                get { return _strBackup; }
                set
                {
                    // The typed text is kept even when it does not parse, so partial input stays
                    // in the box. Value changes only on a successful parse.
                    _strBackup = value;
                    try { Value = double.Parse(value); }
                    catch (Exception) { }
                }
            }
        }

        private MappedDouble _resolutionValue = new ResValue();
        private MappedDouble _contrastValue = new NrmValue(0, 1);
        private MappedDouble _thresholdValue = new NrmValue(0, 1);

        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };

        public Main()
        {
            InitializeComponent();
            _threshText.DataBindings.Add("Text", _thresholdValue, "StrValue", false, DataSourceUpdateMode.OnPropertyChanged);
            _threshSlider.DataBindings.Add("Value", _thresholdValue, "IntValue", false, DataSourceUpdateMode.OnPropertyChanged);
            _resText.DataBindings.Add("Text", _resolutionValue, "StrValue", false, DataSourceUpdateMode.OnPropertyChanged);
            _resSlider.DataBindings.Add("Value", _resolutionValue, "IntValue", false, DataSourceUpdateMode.OnPropertyChanged);
            _contrastText.DataBindings.Add("Text", _contrastValue, "StrValue", false, DataSourceUpdateMode.OnPropertyChanged);
            _contrastSlider.DataBindings.Add("Value", _contrastValue, "IntValue", false, DataSourceUpdateMode.OnPropertyChanged);
            // Runs after the bindings, so the loaded values reach the controls. CreateSubKey opens
            // the key, or creates it on first run; it is closed once read.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\RenmeRex\Baker"))
                ReadSettings(key);
        }

        [System.Runtime.InteropServices.DllImport("Baker.dll")]
        static extern void BakeGMT(string input, string output, float threshold, float contrast, int size);

        private void Export(object sender, EventArgs e)
        {
            BakeGMT(_gmtInput.Text, _pngOutput.Text, (float)_thresholdValue.Value, (float)_contrastValue.Value, (int)_resolutionValue.Value);
            // Settings are saved only after BakeGMT returns.
            WriteSettings();
        }

        private void ReadSettings(RegistryKey key)
        {
            // Read back as strings because Registry.SetValue stores a double in its string form.
            _contrastValue.StrValue = (string)key.GetValue(@"EdgeMap.Contrast", "0.5");
            _thresholdValue.StrValue = (string)key.GetValue(@"EdgeMap.Threshold", "0.0");
            _resolutionValue.StrValue = (string)key.GetValue(@"EdgeMap.Resolution", "1024.0");
            _gmtInput.Text = (string)key.GetValue(@"InputPath", "");
            _pngOutput.Text = (string)key.GetValue(@"OutputPath", "");
        }

        private void WriteSettings()
        {
            const string prefix = @"HKEY_CURRENT_USER\Software\RenmeRex\Baker\";
            Registry.SetValue(prefix, "EdgeMap.Contrast", _contrastValue.Value);
            Registry.SetValue(prefix, "EdgeMap.Threshold", _thresholdValue.Value);
            Registry.SetValue(prefix, "EdgeMap.Resolution",_resolutionValue.Value);
            Registry.SetValue(prefix, "InputPath", _gmtInput.Text);
            Registry.SetValue(prefix, "OutputPath", _pngOutput.Text);
        }

        private void PickInput(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "GMT Files|*.gmt|Any File|*.*";
            if (DialogResult.OK == dialog.ShowDialog())
            {
                _gmtInput.Text = dialog.FileName;
            }
        }

        private void PickOutput(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "PNG Files|*.png|Any File|*.*";
            if (DialogResult.OK == dialog.ShowDialog())
            {
                _pngOutput.Text = dialog.FileName;
            }
        }
    }
}
