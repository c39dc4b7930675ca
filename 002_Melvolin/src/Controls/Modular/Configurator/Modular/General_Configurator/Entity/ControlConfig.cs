/*
 * Data classes that describe a generic configurator layout: SetEditConfig holds ControlGroupConfig
 * groups, and each group holds ControlConfig children. Each ControlConfig gives one control's
 * type, labels in two languages, commands to send, value maps, numeric range and length checks,
 * reply parsing and grid placement. Values live in private fields marked XmlIgnore and are exposed
 * as public properties. The carrier fields hold the WPF controls built from a config and are
 * marked XmlIgnore. In ControlConfig only selectedControlType raises a property change, while
 * ValueMap and RevDataCmd raise one from their setters.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Controls;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.Sensor.Device.Define;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Manager;
using Melvolin.Framework.Core.Modular.Sensor.Utils.Check.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.WPF;
using System.Collections.Generic;
using Melvolin.Controls.Modular.Configurator.Utils;

namespace Melvolin.Controls.Modular.Configurator.Modular.General_Configurator.Entity
{
    /// <summary>
    /// 配置文件控件配置
    /// </summary>
    public class ControlConfig : BaseViewModel
    {
        /// <summary>
        /// 控件类型
        /// </summary>
        [XmlIgnore]
        private ControlType _controlType = ControlType.Undefined;

        /// <summary>
        /// 功能id
        /// </summary>
        [XmlIgnore]
        private string _id = "id1";

        /// <summary>
        /// 描述文本
        /// </summary>
        [XmlIgnore]
        private string _label = "功能标签:";

        /// <summary>
        /// 英文描述
        /// </summary>
        [XmlIgnore]
        private string _enLabel = "英文名称";

        /// <summary>
        /// Whether the label is shown; true by default.
        /// </summary>
        [XmlIgnore]
        private bool _labelVisible = true;

        /// <summary>
        /// 按钮文本
        /// </summary>
        [XmlIgnore]
        private string _btnText = "按钮文本";

        /// <summary>
        /// 按钮英文文本
        /// </summary>
        [XmlIgnore]
        private string _enBtnText = "按钮英文文本";

        /// <summary>
        /// 提示文字
        /// </summary>
        [XmlIgnore]
        private string _hint = "";

        /// <summary>
        /// 英文提示文字
        /// </summary>
        [XmlIgnore]
        private string _enHint = "";

        /// <summary>
        /// 发送数据信息
        /// </summary>
        [XmlIgnore]
        private List<CmdBean> _sendData = new List<CmdBean>();

        /// <summary>
        /// 值映射表列表
        /// </summary>
        [XmlIgnore]
        private List<ValueMap> _valueList = new List<ValueMap>();

        /// <summary>
        /// 选中值
        /// </summary>
        [XmlIgnore]
        private string _checkedValue = "";

        /// <summary>
        /// 取消选中值
        /// </summary>
        [XmlIgnore]
        private string _unCheckedValue = "";

        /// <summary>
        /// 发送后数据，会发送到流水列表，可以不定义
        /// </summary>
        [XmlIgnore]
        private string _sendEndCmd = "";

        /// <summary>
        /// 检查输入范围的最大
        /// </summary>
        [XmlIgnore]
        private double _checkValueMax = 0;

        /// <summary>
        /// 检查输入范围的最小
        /// </summary>
        [XmlIgnore]
        private double _checkValueMin = 0;

        /// <summary>
        /// 检查输入数值范围的中文提示
        /// </summary>
        [XmlIgnore]
        private string _checkValueMsg = "输入值不在范围";

        /// <summary>
        /// 检查输入数值范围的英文提示
        /// </summary>
        [XmlIgnore]
        private string _checkValueEnMsg = "输入值不在范围";

        /// <summary>
        /// 检查输入长度的最大
        /// </summary>
        [XmlIgnore]
        private int _checkLenMax = 0;

        /// <summary>
        /// 检查输入长度的最小
        /// </summary>
        [XmlIgnore]
        private int _checkLenMin = 0;

        /// <summary>
        /// 检查输入长度的中文提示
        /// </summary>
        [XmlIgnore]
        private string _checkLenMsg = "";

        /// <summary>
        /// 检查输入长度的英文提示
        /// </summary>

        [XmlIgnore]
        private string _checkLenEnMsg = "";

        /// <summary>
        /// 返回的协议数据需要添加的属性
        /// </summary>
        [XmlIgnore]
        private string _revKey = "";

        /// <summary>
        /// 返回的协议数据需要转换的属性
        /// </summary>
        [XmlIgnore]
        private string _revParseValue = "";

        /// <summary>
        /// 返回值协议解析
        /// </summary>
        [XmlIgnore]
        private RevDataCmd _revDataCmd = new RevDataCmd();

        /// <summary>
        /// 占用的列数
        /// </summary>
        [XmlIgnore]
        private int _col = 1;

        /// <summary>
        /// 占用的跨列
        /// </summary>
        [XmlIgnore]
        private int _colSpan = 1;

        /// <summary>
        /// 占用的行
        /// </summary>
        [XmlIgnore]
        private int _row = 0;

        /// <summary>
        /// 占用的跨行
        /// </summary>
        [XmlIgnore]
        private int _rowSpan = 1;


        /// <summary>
        /// Copies the current controlType into selectedControlType by name so a bound editor shows
        /// it; the setter then parses the name back and assigns controlType again, so for example
        /// Undefined round-trips to "Undefined" and back to Undefined.
        /// </summary>
        public void EditInit()
        {
            // If controlType holds a number that is not a defined ControlType member, GetName
            // returns null and the setter's Enum.Parse throws ArgumentNullException.
            this.selectedControlType = Enum.GetName(typeof(ControlType), controlType);
        }


        [XmlIgnore]
        private string _selectedControlType;
        /// <summary>
        /// Keeps the chosen name and the controlType enum in step; only this setter notifies, the
        /// controlType setter does not.
        /// </summary>
        [XmlIgnore]
        public string selectedControlType
        {
            set
            {
                _selectedControlType = value;
                // Enum.Parse here is case-sensitive and throws for a name not defined in
                // ControlType; the name is stored before parsing, so after a failed parse the
                // string and the enum differ.
                controlType = (ControlType)(Enum.Parse(typeof(ControlType), value));
                NotifyPropertyChange(nameof(selectedControlType));
            }
            get
            {
                return _selectedControlType;
            }
        }

        /// <summary>
        /// Builds a new array of all ControlType names on every read; these are the strings the
        /// selectedControlType setter accepts.
        /// </summary>
        [XmlIgnore]
        public string[] controlTypeItems
        {
            get
            {
                return Enum.GetNames(typeof(ControlType));
            }
        }

        /// <summary>
        /// 控件类型
        /// </summary>
        public ControlType controlType { get => _controlType; set => _controlType = value; }

        /// <summary>
        /// 功能id
        /// </summary>
        public string id
        {
            get => _id;
            set
            {
                // Same pattern as the other ControlConfig setters: the field changes only when the
                // new value differs (ordinal, case-sensitive for strings), no change notification
                // is raised, and assigning null throws NullReferenceException from value.Equals.
                if (!value.Equals(_id)) _id = value;
            }
        }

        /// <summary>
        /// 描述文本
        /// </summary>
        public string label
        {
            get => _label;
            set
            {
                if (!value.Equals(_label)) _label = value;
            }
        }

        /// <summary>
        /// 英文描述
        /// </summary>
        public string enLabel
        {
            get => _enLabel;
            set
            {
                if (!value.Equals(_enLabel)) _enLabel = value;
            }
        }

        /// <summary>
        /// 标签可见性
        /// </summary>
        public bool labelVisible
        {
            get => _labelVisible;
            set
            {
                if (!value.Equals(_labelVisible)) _labelVisible = value;
            }
        }

        /// <summary>
        /// 按钮文本
        /// </summary>
        public string btnText
        {
            get => _btnText;
            set
            {
                if (!value.Equals(_btnText)) _btnText = value;
            }
        }

        /// <summary>
        /// 按钮英文文本
        /// </summary>
        public string enBtnText
        {
            get => _enBtnText;
            set
            {
                if (!value.Equals(_enBtnText)) _enBtnText = value;
            }
        }

        /// <summary>
        /// 提示文字
        /// </summary>
        public string hint
        {
            get => _hint;
            set
            {
                if (!value.Equals(_hint)) _hint = value;
            }
        }

        /// <summary>
        /// 英文提示文字
        /// </summary>
        public string enHint
        {
            get => _enHint;
            set
            {
                if (!value.Equals(_enHint)) _enHint = value;
            }
        }

        /// <summary>
        /// 发送数据信息
        /// </summary>
        public List<CmdBean> sendData
        {
            get => _sendData;
            set
            {
                // For a List, Equals compares references, so any other list instance replaces the
                // current one even if its items are the same.
                if (!value.Equals(_sendData)) _sendData = value;
            }
        }

        /// <summary>
        /// 值映射表列表
        /// </summary>
        public List<ValueMap> valueList
        {
            get => _valueList;
            set
            {
                // Reference comparison as with sendData; an empty list is the default, so
                // valueList is never null unless null is assigned here, which throws.
                if (!value.Equals(_valueList)) _valueList = value;
            }
        }

        /// <summary>
        /// 选中值
        /// </summary>
        public string checkedValue { get => _checkedValue; set => _checkedValue = value; }

        /// <summary>
        /// 取消选中值
        /// </summary>
        public string unCheckedValue { get => _unCheckedValue; set => _unCheckedValue = value; }

        /// <summary>
        /// 发送后数据，会发送到流水列表，可以不定义
        /// </summary>
        public string sendEndCmd { get => _sendEndCmd; set => _sendEndCmd = value; }

        /// <summary>
        /// 检查输入范围的最大
        /// </summary>
        public double checkValueMax
        {
            // Both the range limits default to 0; the check that reads them is elsewhere.
            get => _checkValueMax;
            set
            {
                if (!value.Equals(_checkValueMax)) _checkValueMax = value;
            }
        }

        /// <summary>
        /// 检查输入范围的最小
        /// </summary>
        public double checkValueMin
        {
            get => _checkValueMin;
            set
            {
                if (!value.Equals(_checkValueMin)) _checkValueMin = value;
            }
        }

        /// <summary>
        /// 检查输入数值范围的中文提示
        /// </summary>
        public string checkValueMsg
        {
            get => _checkValueMsg;
            set
            {
                if (!value.Equals(_checkValueMsg)) _checkValueMsg = value;
            }
        }

        /// <summary>
        /// 检查输入数值范围的英文提示
        /// </summary>
        public string checkValueEnMsg
        {
            get => _checkValueEnMsg;
            set
            {
                if (!value.Equals(_checkValueEnMsg)) _checkValueEnMsg = value;
            }
        }

        /// <summary>
        /// 检查输入长度的最大
        /// </summary>
        public int checkLenMax
        {
            // Length limits default to 0, the same as the numeric range limits.
            get => _checkLenMax;
            set
            {
                if (!value.Equals(_checkLenMax)) _checkLenMax = value;
            }
        }

        /// <summary>
        /// 检查输入长度的最小
        /// </summary>
        public int checkLenMin
        {
            get => _checkLenMin;
            set
            {
                if (!value.Equals(_checkLenMin)) _checkLenMin = value;
            }
        }

        /// <summary>
        /// 检查输入长度的中文提示
        /// </summary>
        public string checkLenMsg
        {
            get => _checkLenMsg;
            set
            {
                if (!value.Equals(_checkLenMsg)) _checkLenMsg = value;
            }
        }

        /// <summary>
        /// 检查输入长度的英文提示
        /// </summary>
        public string checkLenEnMsg
        {
            get => _checkLenEnMsg;
            set
            {
                if (!value.Equals(_checkLenEnMsg)) _checkLenEnMsg = value;
            }
        }

        /// <summary>
        /// 返回的协议数据需要添加的属性
        /// </summary>
        public string revKey
        {
            get => _revKey;
            set
            {
                if (!value.Equals(_revKey)) _revKey = value;
            }
        }

        /// <summary>
        /// 返回的协议数据需要转换的属性
        /// </summary>
        public string revParseValue
        {
            get => _revParseValue;
            set
            {
                if (!value.Equals(_revParseValue)) _revParseValue = value;
            }
        }

        /// <summary>
        /// 返回值协议解析
        /// </summary>
        public RevDataCmd revDataCmd
        {
            get => _revDataCmd;
            set
            {
                // Assigning null throws from value.Equals; the default is a new RevDataCmd, so
                // revDataCmd is never null on a fresh config.
                if (!value.Equals(_revDataCmd)) _revDataCmd = value;
            }
        }

        /// <summary>
        /// 占用的列数
        /// </summary>
        public int col
        {
            // Placement defaults: col and colSpan start at 1, row at 0 and rowSpan at 1.
            get => _col;
            set
            {
                if (!value.Equals(_col)) _col = value;
            }
        }


        /// <summary>
        /// 占用的跨列
        /// </summary>
        public int colSpan
        {
            get => _colSpan;
            set
            {
                if (!value.Equals(_colSpan)) _colSpan = value;
            }
        }
        /// <summary>
        /// 占用的行
        /// </summary>
        public int row
        {
            get => _row;
            set
            {
                if (!value.Equals(_row)) _row = value;
            }
        }


        /// <summary>
        /// 占用的跨行
        /// </summary>
        public int rowSpan
        {
            get => _rowSpan;
            set
            {
                if (!value.Equals(_rowSpan)) _rowSpan = value;
            }
        }

        /// <summary>
        /// 用来显示的标签
        /// </summary>
        [XmlIgnore]
        public TextBlock carrierLabel;

        /// <summary>
        /// 用来显示的单复选框
        /// </summary>
        [XmlIgnore]
        public CheckBox carrierRadio;

        /// <summary>
        /// 用来显示的组合框
        /// </summary>
        [XmlIgnore]
        public ComboBox carrierComboBox;

        /// <summary>
        /// 用来显示的文本框
        /// </summary>
        [XmlIgnore]
        public TextBox carrierTextBox;

        /// <summary>
        /// 其归属的组
        /// </summary>
        [XmlIgnore]
        public ControlGroupConfig groupConfig = null;

        /// <summary>
        /// 备份一份原始数据
        /// </summary>
        [XmlIgnore]
        public ControlConfig _descBean = null;
        /// <summary>
        /// Created on the first read as a new ControlConfig with all default field values, not as a
        /// copy of this instance, and the same object is returned afterwards; there is no setter,
        /// but the public _descBean field can be assigned directly.
        /// </summary>
        [XmlIgnore]
        public ControlConfig descBean
        {
            get
            {
                // Only the first read, or a read after _descBean is set back to null, creates a
                // new instance.
                if (_descBean == null)
                {
                    _descBean = new ControlConfig();
                }
                return _descBean;
            }
        }
    }
    /// <summary>
    /// Pairs a stored value with display text; both setters notify only when the value changes.
    /// </summary>
    public class ValueMap : BaseViewModel
    {
        [XmlIgnore]
        private string _value;
        public string value
        {
            get => this._value;
            set
            {
                // The field starts as null, so the first assignment succeeds because
                // value.Equals(null) is false; assigning null throws instead.
                if (!value.Equals(this._value))
                {
                    this._value = value;
                    NotifyPropertyChange("value");
                }
            }
        }
        [XmlIgnore]
        private string _text;
        public string text
        {
            get => this._text;
            set
            {
                if (!value.Equals(this._text))
                {
                    this._text = value;
                    NotifyPropertyChange("text");
                }
            }
        }

        /// <summary>
        /// Assigns through the setters, so both notifications fire, and a null argument throws.
        /// </summary>
        public ValueMap(string value, string text)
        {
            this.value = value;
            this.text = text;
        }

        /// <summary>
        /// The parameterless constructor is what XmlSerializer requires, and it leaves both fields
        /// null.
        /// </summary>
        public ValueMap()
        {
        }
    }


    /// <summary>
    /// 返回值协议
    /// </summary>
    public class RevDataCmd : BaseViewModel
    {
        /// <summary>
        /// Defaults: empty sendData, sendHex off, sendNewLine off, delay "AUTO" and empty
        /// statsText.
        /// </summary>
        [XmlIgnore]
        private string _sendData = "";
        public string sendData
        {
            get => _sendData;
            set
            {
                if (!value.Equals(_sendData))
                {
                    _sendData = value;
                    NotifyPropertyChange(nameof(sendData));
                }
            }
        }

        [XmlIgnore]
        private bool _sendHex = false;
        public bool sendHex
        {
            get => _sendHex;
            set
            {
                if (!value.Equals(_sendHex))
                {
                    _sendHex = value;
                    NotifyPropertyChange(nameof(sendHex));
                }
            }
        }

        [XmlIgnore]
        private bool _sendNewLine = false;
        /// <summary>
        /// Unlike sendData and sendHex, this setter assigns and notifies on every set, even when
        /// the value is unchanged.
        /// </summary>
        public bool sendNewLine { get => _sendNewLine; set { _sendNewLine = value; NotifyPropertyChange(nameof(sendNewLine)); } }

        [XmlIgnore]
        private string _delay = "AUTO";
        /// <summary>
        /// The delay is kept as a string, so "AUTO" and numeric text both fit; a null value throws
        /// from value.Equals.
        /// </summary>
        public string delay
        {
            get => _delay;
            set
            {
                if (!value.Equals(_delay))
                {
                    _delay = value;
                    NotifyPropertyChange(nameof(delay));
                }
            }
        }

        [XmlIgnore]
        private string _statsText = "";
        /// <summary>
        /// Notifies on every assignment, with no equality check.
        /// </summary>
        public string statsText { get => _statsText; set { _statsText = value; NotifyPropertyChange(nameof(statsText)); } }
    }

    /// <summary>
    /// 控件组页面配置
    /// </summary>
    public class ControlGroupConfig
    {
        /// <summary>
        /// 组名称
        /// </summary>
        private string _name = "配置组名称";
        /// <summary>
        /// ControlGroupConfig does not derive from BaseViewModel, so none of its setters raise
        /// change notifications.
        /// </summary>
        public string name
        {
            get => _name;
            set
            {
                if (!value.Equals(_name)) _name = value;
            }
        }

        /// <summary>
        /// 英文名称
        /// </summary>
        private string _enName = "配置组英文名称";
        public string enName
        {
            get => _enName;
            set
            {
                if (!value.Equals(_enName)) _enName = value;
            }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        private int _sort = 0;
        /// <summary>
        /// Only stored here; nothing in this class sorts the groups by it.
        /// </summary>
        public int sort
        {
            get => _sort;
            set
            {
                if (!value.Equals(_sort)) _sort = value;
            }
        }

        /// <summary>
        /// 管理的控件
        /// </summary>
        public List<ControlConfig> childrens = new List<ControlConfig>();
    }
    /// <summary>
    /// 加速度计校准自定义报文协议文件配置
    /// </summary>
    public class SetEditConfig
    {

        /// <summary>
        /// 名称
        /// </summary>
        [XmlIgnore]
        private string _name = "通配配置";
        /// <summary>
        /// SetEditConfig is the root of the layout; name, version and rmk are plain pass-through
        /// properties with no checks.
        /// </summary>
        public string name { get => _name; set => _name = value; }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlIgnore]
        private string _version = "1.0";
        public string version { get => _version; set => _version = value; }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlIgnore]
        private string _rmk = "创建人：";
        public string rmk { get => _rmk; set => _rmk = value; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [XmlIgnore]
        private DateTime _cdatetime = new DateTime();
        /// <summary>
        /// A new DateTime() is DateTime.MinValue, so this stays at the minimum value until a time
        /// is assigned.
        /// </summary>
        public DateTime cdatetime { get => _cdatetime; set => _cdatetime = value; }

        /// <summary>
        /// 列数
        /// </summary>
        [XmlIgnore]
        private int _colNumber = 5;
        /// <summary>
        /// Default of 5 columns; the setter skips equal values, like the ControlConfig setters.
        /// </summary>
        public int colNumber
        {
            get => _colNumber;
            set
            {
                if (!value.Equals(_colNumber))
                {
                    _colNumber = value;
                }
            }
        }
        /// <summary>
        /// 行高
        /// </summary>
        [XmlIgnore]
        private int _rowHeight = 25;
        /// <summary>
        /// Default row height of 25, stored as a whole number.
        /// </summary>
        public int rowHeight
        {
            get => _rowHeight;
            set
            {
                if (!value.Equals(_rowHeight))
                {
                    _rowHeight = value;
                }
            }
        }

        /// <summary>
        /// hex展示
        /// </summary>
        [XmlIgnore]
        private bool _hexShow = false;
        public bool hexShow { get => _hexShow; set => _hexShow = value; }

        /// <summary>
        /// 分组控件
        /// </summary>
        [XmlIgnore]
        private List<ControlGroupConfig> _groups = new List<ControlGroupConfig>();
        /// <summary>
        /// Plain setter with no equality check, so null can be assigned here without an exception.
        /// </summary>
        public List<ControlGroupConfig> groups { get => _groups; set => _groups = value; }
    }
}
