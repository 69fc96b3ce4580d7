/*
 * Message with five warning fields; each setter first raises the same-named flag in the public
 * __isset struct and then stores the value. Because the getters return defaults whether or not a
 * field was set, the flags are the only way to tell a field assigned zero, false or null from one
 * never assigned. Setting Self_closing to false still raises its flag, and nothing here lowers a
 * flag again.
 */
namespace com.think.messages
{
    public class WarningResponse : MessageBase
    {
        private int _type;
        private string _warningContent;
        private int _function_type;
        private string _icon;
        private bool _self_closing;

        public int Type
        {
            get
            {
                return _type;
            }
            set
            {
                __isset.type = true;
                this._type = value;
            }
        }

        public string WarningContent
        {
            get
            {
                return _warningContent;
            }
            set
            {
                __isset.warningContent = true;
                this._warningContent = value;
            }
        }

        public int Function_type
        {
            get
            {
                return _function_type;
            }
            set
            {
                __isset.function_type = true;
                this._function_type = value;
            }
        }

        public string Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                __isset.icon = true;
                this._icon = value;
            }
        }

        public bool Self_closing
        {
            get
            {
                return _self_closing;
            }
            set
            {
                __isset.self_closing = true;
                this._self_closing = value;
            }
        }

        /// <summary>
        /// A struct field, so every flag starts false and a copy of __isset does not follow later
        /// assignments to the message.
        /// </summary>
        public Isset __isset;

        public struct Isset
        {
            public bool type;
            public bool warningContent;
            public bool function_type;
            public bool icon;
            public bool self_closing;
        }
    }
}
