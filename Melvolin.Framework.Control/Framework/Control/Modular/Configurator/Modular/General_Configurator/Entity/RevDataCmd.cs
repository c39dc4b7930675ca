/*
 * Holds the send text, hex and newline flags and the delay for a command tied to received data,
 * plus a stats text, as a bindable view model. sendData, sendHex and delay notify only when their
 * value changes. sendNewLine and statsText notify on every assignment.
 */
using System;
using Melvolin.Framework.Core.Modular.WPF;
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity
{
    public class RevDataCmd : BaseViewModel
    {
        /// <summary>
        /// 发送数据
        /// </summary>
        public string sendData
        {
            get { return _sendData; }
            set
            {
                if (!value.Equals(_sendData))
                {
                    _sendData = value;
                    NotifyPropertyChange("sendData");
                }
            }
        }
        /// <summary>
        /// The XmlIgnore marks sit on the private backing fields; the public properties are what
        /// XmlSerializer writes.
        /// </summary>
        [XmlIgnore]
        string _sendData = "";

        /// <summary>
        /// 发送数据十六进制
        /// </summary>
        public bool sendHex
        {
            get { return _sendHex; }
            set
            {
                if (!value.Equals(_sendHex))
                {
                    _sendHex = value;
                    NotifyPropertyChange("sendHex");
                }
            }
        }
        [XmlIgnore]
        bool _sendHex = false;

        /// <summary>
        /// 发送数据并换行
        /// </summary>
        public bool sendNewLine
        {
            get { return _sendNewLine; }
            set
            {
                _sendNewLine = value;
                NotifyPropertyChange("sendNewLine");
            }
        }
        [XmlIgnore]
        bool _sendNewLine = false;

        /// <summary>
        /// 发送数据延时ms
        /// </summary>
        public string delay
        {
            get { return _delay; }
            set
            {
                // delay is a string that defaults to "AUTO", so it can hold text besides a
                // millisecond count.
                if (!value.Equals(_delay))
                {
                    _delay = value;
                    NotifyPropertyChange("delay");
                }
            }
        }
        [XmlIgnore]
        string _delay = "AUTO";

        /// <summary>
        /// 统计值 当前已接收字节数 已接收组数
        /// </summary>
        public string statsText
        {
            get { return _statsText; }
            set
            {
                // Assigning the same text still raises a notification, so bindings refresh on
                // every update.
                _statsText = value;
                NotifyPropertyChange("statsText");
            }
        }
        [XmlIgnore]
        string _statsText = "";
    }
}
