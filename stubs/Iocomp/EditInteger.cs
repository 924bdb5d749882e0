// Stand-in for Iocomp's EditInteger (a commercial control that no registry serves): a text box that holds
// a whole number within Value.Min..Value.Max. Only the members that the Remote Data Log editor calls.
using System;
using System.Windows.Forms;

namespace Iocomp.Delegates
{
    public delegate void ValueLongEventHandler(object sender, Iocomp.Classes.ValueLongEventArgs e);
}

namespace Iocomp.Classes
{
    public class ValueLongEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The value of an EditInteger; text that is no whole number within Min..Max is refused.
    /// </summary>
    public class ValueLong
    {
        private readonly Iocomp.Instrumentation.Standard.EditInteger _owner;
        private long _value;

        public long Min = long.MinValue;
        public long Max = long.MaxValue;

        internal ValueLong(Iocomp.Instrumentation.Standard.EditInteger owner)
        {
            _owner = owner;
        }

        public string AsString
        {
            get { return _value.ToString(); }
            set
            {
                long newValue;
                if (long.TryParse(value, out newValue) && newValue >= Min && newValue <= Max && newValue != _value)
                {
                    _value = newValue;
                    _owner.OnValueChanged();
                }
                _owner.Text = AsString;
            }
        }
    }
}

namespace Iocomp.Instrumentation.Standard
{
    public class EditInteger : TextBox
    {
        private bool _loading;

        public EditInteger()
        {
            Value = new Iocomp.Classes.ValueLong(this);
            Text = Value.AsString;
        }

        public Iocomp.Classes.ValueLong Value { get; private set; }

        public event Iocomp.Delegates.ValueLongEventHandler ValueChanged;

        public void LoadingBegin()
        {
            _loading = true;
        }

        public void LoadingEnd()
        {
            _loading = false;
        }

        internal void OnValueChanged()
        {
            if (!_loading && ValueChanged != null)
            {
                ValueChanged(this, new Iocomp.Classes.ValueLongEventArgs());
            }
        }

        /// <summary>
        /// What the user typed becomes the value when the box is left or Enter is pressed.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            Value.AsString = Text;
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Value.AsString = Text;
            }
            base.OnKeyDown(e);
        }
    }
}
