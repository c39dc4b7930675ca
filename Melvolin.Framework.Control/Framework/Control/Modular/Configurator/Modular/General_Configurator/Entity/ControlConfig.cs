/*
 * Describes one editor control inside a configuration group: the control type to build, its
 * Chinese and English texts, the commands to send, value-to-text mappings, checkbox values, value
 * and length bounds with their messages, receive-matching settings and its grid cell.
 * XmlSerializer writes only the public read-write properties. The backing fields, the live WPF
 * controls, the parent group link and the editing helpers carry XmlIgnore. Most setters store a
 * value only when it differs and raise no notification. selectedControlType is the one property
 * here that notifies, and it also sets controlType.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity
{
    /// <summary>
    /// Derives from BaseViewModel so NotifyPropertyChange is available. The carrier fields and
    /// groupConfig are filled at run time and kept out of XML. groupConfig points back to the group
    /// whose childrens list holds this object, a loop XmlSerializer cannot write.
    /// </summary>
    public class ControlConfig : BaseViewModel
    {
        /// <summary>
        /// 控件类型选中项
        /// </summary>
        [XmlIgnore]
        string _selectedControlType = null;
        /// <summary>
        /// 操作控件类型
        /// </summary>
        [XmlIgnore]
        ControlType _controlType;

        /// <summary>
        /// 参数检测范围
        /// </summary>
        [XmlIgnore]
        double _checkValueMax = 0;
        /// <summary>
        /// 参数检测范围
        /// </summary>
        [XmlIgnore]
        double _checkValueMin = 0;

        /// <summary>
        /// 参数检测长度
        /// </summary>
        [XmlIgnore]
        int _checkLenMax;
        /// <summary>
        /// 参数检测长度
        /// </summary>
        [XmlIgnore]
        int _checkLenMin = 0;

        /// <summary>
        /// 行
        /// </summary>
        [XmlIgnore]
        int _row;

        #region 运行时参数
        /// <summary>
        /// 标签控件
        /// </summary>
        [XmlIgnore]
        public TextBlock carrierLabel = null;
        /// <summary>
        /// 单选框/复选框
        /// </summary>
        [XmlIgnore]
        public CheckBox carrierRadio = null;
        /// <summary>
        /// Combox
        /// </summary>
        [XmlIgnore]
        public ComboBox carrierComboBox = null;
        /// <summary>
        /// 输入框控件
        /// </summary>
        [XmlIgnore]
        public TextBox carrierTextBox = null;

        /// <summary>
        /// 父方配置项
        /// </summary>
        [XmlIgnore]
        public ControlGroupConfig groupConfig;
        #endregion

        #region 编辑窗体
        /// <summary>
        /// _descBean is public and XmlIgnore; it stays null until descBean is first read, which
        /// creates it.
        /// </summary>
        [XmlIgnore]
        public ControlConfig _descBean = null;
        /// <summary>
        /// Call this before showing the object in an editing form, so the type selector reflects
        /// the loaded controlType.
        /// </summary>
        public void EditInit()
        {
            // _selectedControlType is never serialized, so after loading from XML it is null until
            // this runs. Going through the setter turns the stored controlType back into its enum
            // name, re-parses that name and raises the change notification.
            this.selectedControlType = Enum.GetName(typeof(ControlType), controlType);
        }
        #endregion

        #region XmlIgnore模型 不参与序列化到XML

        #region 表单元素 不参与序列化
        /// <summary>
        /// 控件类型选中项
        /// </summary>
        [XmlIgnore]
        public string selectedControlType
        {
            get
            {
                return _selectedControlType;
            }
            set
            {
                // The text is stored before parsing. A name that Enum.Parse rejects therefore
                // leaves the new text here, while controlType keeps its old value and no
                // notification is raised.
                _selectedControlType = value;
                // Parsing is case-sensitive and needs an exact ControlType member name. Setting
                // controlType directly does not update this text, and EditInit is what brings the
                // two back in step.
                controlType = (ControlType)Enum.Parse(typeof(ControlType), value);
                NotifyPropertyChange("selectedControlType");
            }
        }
        /// <summary>
        /// 控件类型项
        /// </summary>
        [XmlIgnore]
        public string[] controlTypeItems
        {
            get
            {
                // Built fresh on each read from the ControlType member names, so it matches
                // exactly the names selectedControlType can parse.
                return Enum.GetNames(typeof(ControlType));
            }
        }
        #endregion
        #endregion


        #region 隐藏
        /// <summary>
        /// 唯一标识编码
        /// </summary>
        public string id
        {
            get { return _id; }
            set
            {
                // Defaults to "id1"; an equal value is skipped, and no change notification is
                // raised either way.
                if (!value.Equals(_id))
                {
                    _id = value;
                }
            }
        }
        /// <summary>
        /// id
        /// </summary>
        [XmlIgnore]
        string _id = "id1";
        /// <summary>
        /// 操作控件类型
        /// </summary>
        public ControlType controlType
        {
            get { return _controlType; }
            set
            {
                // Unlike most setters in this class, this one stores without any equality check.
                _controlType = value;
            }
        }
        #endregion


        #region 显示

        /// <summary>
        /// 标签
        /// </summary>
        [XmlIgnore]
        string _label = "功能标签:";
        /// <summary>
        /// 英文标签
        /// </summary>
        [XmlIgnore]
        string _enLabel = "英文名称";
        /// <summary>
        /// 标签
        /// </summary>
        public string label
        {
            get { return _label; }
            set
            {
                // label and enLabel are the two language variants of the caption; labelVisible,
                // which defaults to true, records whether the caption is shown.
                if (!value.Equals(_label))
                {
                    _label = value;
                }
            }
        }
        /// <summary>
        /// 英文标签
        /// </summary>
        public string enLabel
        {
            get { return _enLabel; }
            set
            {
                if (!value.Equals(_enLabel))
                {
                    _enLabel = value;
                }
            }
        }
        /// <summary>
        /// 标签显示
        /// </summary>
        [XmlIgnore]
        bool _labelVisible = true;
        /// <summary>
        /// 标签显示
        /// </summary>
        public bool labelVisible
        {
            get { return _labelVisible; }
            set
            {
                if (!value.Equals(_labelVisible))
                {
                    _labelVisible = value;
                }
            }
        }
        #endregion

        #region 内容

        /// <summary>
        /// Button按钮、CheckBox内容
        /// </summary>
        [XmlIgnore]
        string _btnText = "按钮文本";
        /// <summary>
        /// 按钮英文文本
        /// </summary>
        [XmlIgnore]
        string _enBtnText = "按钮英文文本";
        /// <summary>
        /// Button按钮、CheckBox内容
        /// </summary>
        public string btnText
        {
            get { return _btnText; }
            set
            {
                // btnText and enBtnText pair the same way as the labels, one text per language.
                if (!value.Equals(_btnText))
                {
                    _btnText = value;
                }
            }
        }
        /// <summary>
        /// 按钮英文文本
        /// </summary>
        public string enBtnText
        {
            get { return _enBtnText; }
            set
            {
                if (!value.Equals(_enBtnText))
                {
                    _enBtnText = value;
                }
            }
        }

        /// <summary>
        /// 提示文字
        /// </summary>
        [XmlIgnore]
        string _hint = "";
        /// <summary>
        /// 提示文字
        /// </summary>
        [XmlIgnore]
        string _enHint = "";
        /// <summary>
        /// 提示文字
        /// </summary>
        public string hint
        {
            get { return _hint; }
            set
            {
                // Both hint texts start as empty strings rather than null.
                if (!value.Equals(_hint))
                {
                    _hint = value;
                }
            }
        }
        /// <summary>
        /// 提示文字
        /// </summary>
        public string enHint
        {
            get { return _enHint; }
            set
            {
                if (!value.Equals(_enHint))
                {
                    _enHint = value;
                }
            }
        }

        #endregion

        #region 数据动作

        /// <summary>
        /// 发送数据
        /// </summary>
        [XmlIgnore]
        List<CmdBean> _sendData=new List<CmdBean>();
        /// <summary>
        /// 发送数据
        /// </summary>
        public List<CmdBean> sendData
        {
            // The list starts empty and is shared by reference; callers that add to it change this
            // object's serialized content directly.
            get { return _sendData; }
            set
            {
                // List does not override Equals, so only a different list instance replaces the
                // field; reassigning the same instance is skipped.
                if (!value.Equals(_sendData))
                {
                    _sendData = value;
                }
            }
        }
        #endregion

        #region 界面交互


        /// <summary>
        /// 值映射
        /// </summary>
        [XmlIgnore]
        List<ValueMap> _valueList = new List<ValueMap>();
        /// <summary>
        /// 值映射
        /// </summary>
        public List<ValueMap> valueList
        {
            get { return _valueList; }
            set
            {
                // Holds ValueMap pairs of a stored value and its displayed text; as with sendData,
                // only a different list instance replaces it.
                if (!value.Equals(_valueList))
                {
                    _valueList = value;
                }
            }
        }


        /// <summary>
        /// 复选框勾选值
        /// </summary>
        [XmlIgnore]
        string _checkedValue = "";
        /// <summary>
        /// 复选框勾选值
        /// </summary>
        public string checkedValue
        {
            get { return _checkedValue; }
            set
            {
                // checkedValue and unCheckedValue both start empty and are stored without any
                // equality check.
                _checkedValue = value;
            }
        }

        /// <summary>
        /// 复选框不勾选值
        /// </summary>
        [XmlIgnore]
        string _unCheckedValue = "";
        /// <summary>
        /// 复选框不勾选值
        /// </summary>
        public string unCheckedValue
        {
            get { return _unCheckedValue; }
            set
            {
                _unCheckedValue = value;
            }
        }
        #endregion

        #region 逻辑处理

        /// <summary>
        /// 发送完成命令
        /// </summary>
        [XmlIgnore]
        string _sendEndCmd = "";
        /// <summary>
        /// 发送完成命令
        /// </summary>
        public string sendEndCmd
        {
            // sendEndCmd starts empty and, like the checkbox values, is stored as given without
            // comparison.
            get { return _sendEndCmd; }
            set
            {
                _sendEndCmd = value;
            }
        }

        /// <summary>
        /// 参数检测范围
        /// </summary>
        public double checkValueMax
        {
            get { return _checkValueMax; }
            set
            {
                // checkValueMin and checkValueMax both default to 0, so the range is 0 to 0 until
                // a config sets them.
                if (!value.Equals(_checkValueMax))
                {
                    _checkValueMax = value;
                }
            }
        }
        /// <summary>
        /// 参数检测范围
        /// </summary>
        public double checkValueMin
        {
            get { return _checkValueMin; }
            set
            {
                if (!value.Equals(_checkValueMin))
                {
                    _checkValueMin = value;
                }
            }
        }

        /// <summary>
        /// 执行Check时，参数值不在范围内的提示
        /// </summary>
        [XmlIgnore]
        string _checkValueMsg = "输入值不在范围";
        /// <summary>
        /// 执行Check时，参数值不在范围内的提示
        /// </summary>
        [XmlIgnore]
        string _checkValueEnMsg = "输入值不在范围";
        /// <summary>
        /// 执行Check时，参数值不在范围内的提示
        /// </summary>
        public string checkValueMsg
        {
            get { return _checkValueMsg; }
            set
            {
                // Both out-of-range messages share the same Chinese default text.
                if (!value.Equals(_checkValueMsg))
                {
                    _checkValueMsg = value;
                }
            }
        }
        /// <summary>
        /// 执行Check时，参数值不在范围内的提示
        /// </summary>
        public string checkValueEnMsg
        {
            get { return _checkValueEnMsg; }
            set
            {
                if (!value.Equals(_checkValueEnMsg))
                {
                    _checkValueEnMsg = value;
                }
            }
        }
        /// <summary>
        /// 参数检测长度
        /// </summary>
        public int checkLenMax
        {
            get { return _checkLenMax; }
            set
            {
                // _checkLenMax has no initializer, so like _checkLenMin it starts at 0.
                if (!value.Equals(_checkLenMax))
                {
                    _checkLenMax = value;
                }
            }
        }
        /// <summary>
        /// 参数检测长度
        /// </summary>
        public int checkLenMin
        {
            get { return _checkLenMin; }
            set
            {
                if (!value.Equals(_checkLenMin))
                {
                    _checkLenMin = value;
                }
            }
        }

        /// <summary>
        /// 执行Check时，参数值长度不在检测范围的提示
        /// </summary>
        [XmlIgnore]
        string _checkLenMsg = "";
        /// <summary>
        /// 执行Check时，参数值长度不在检测范围的提示
        /// </summary>
        [XmlIgnore]
        string _checkLenEnMsg = "";
        /// <summary>
        /// 执行Check时，参数值长度不在检测范围的提示
        /// </summary>
        public string checkLenMsg
        {
            get { return _checkLenMsg; }
            set
            {
                // Unlike the value-range messages, the length messages start empty.
                if (!value.Equals(_checkLenMsg))
                {
                    _checkLenMsg = value;
                }
            }
        }
        /// <summary>
        /// 执行Check时，参数值长度不在检测范围的提示
        /// </summary>
        public string checkLenEnMsg
        {
            get { return _checkLenEnMsg; }
            set
            {
                if (!value.Equals(_checkLenEnMsg))
                {
                    _checkLenEnMsg = value;
                }
            }
        }

        #endregion

        #region 接收数据

        /// <summary>
        /// 接收的数据特征
        /// </summary>
        [XmlIgnore]
        string _revKey = "";
        /// <summary>
        /// 接收的数据特征
        /// </summary>
        public string revKey
        {
            get { return _revKey; }
            set
            {
                // revKey and revParseValue start empty, and this class only stores them.
                if (!value.Equals(_revKey))
                {
                    _revKey = value;
                }
            }
        }

        /// <summary>
        /// 接收的数据提取内容
        /// </summary>
        [XmlIgnore]
        string _revParseValue = "";
        /// <summary>
        /// 接收的数据提取内容
        /// </summary>
        public string revParseValue
        {
            get { return _revParseValue; }
            set
            {
                if (!value.Equals(_revParseValue))
                {
                    _revParseValue = value;
                }
            }
        }

        /// <summary>
        /// 接收的数据交互命令
        /// </summary>
        [XmlIgnore]
        RevDataCmd _revDataCmd = new RevDataCmd();
        /// <summary>
        /// 接收的数据交互命令
        /// </summary>
        public RevDataCmd revDataCmd
        {
            get { return _revDataCmd; }
            set
            {
                // Starts as a new RevDataCmd created for each ControlConfig, so each control owns
                // its own instance until another is assigned.
                if (!value.Equals(_revDataCmd))
                {
                    _revDataCmd = value;
                }
            }
        }

        #endregion

        #region 布局

        /// <summary>
        /// 所属列    （只允许在当前行顺序向下加）
        /// </summary>
        [XmlIgnore]
        int _col = 1;
        /// <summary>
        /// 所属列    （只允许在当前行顺序向下加）
        /// </summary>
        public int col
        {
            get { return _col; }
            set
            {
                // The setter accepts any int; col and colSpan both default to 1.
                if (!value.Equals(_col))
                {
                    _col = value;
                }
            }
        }
        /// <summary>
        /// 所属列跨度
        /// </summary>
        [XmlIgnore]
        int _colSpan = 1;
        /// <summary>
        /// 所属列跨度
        /// </summary>
        public int colSpan
        {
            // colSpan and rowSpan give how many grid cells the control covers.
            get { return _colSpan; }
            set
            {
                if (!value.Equals(_colSpan))
                {
                    _colSpan = value;
                }
            }
        }

        /// <summary>
        /// 所属行
        /// </summary>
        public int row
        {
            get { return _row; }
            set
            {
                // row has no initializer and starts at 0, while col, colSpan and rowSpan start at
                // 1.
                if (!value.Equals(_row))
                {
                    _row = value;
                }
            }
        }

        /// <summary>
        /// 所属行跨度
        /// </summary>
        [XmlIgnore]
        int _rowSpan = 1;
        /// <summary>
        /// 所属行跨度
        /// </summary>
        public int rowSpan
        {
            get { return _rowSpan; }
            set
            {
                if (!value.Equals(_rowSpan))
                {
                    _rowSpan = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// 编辑用对象
        /// </summary>
        [XmlIgnore]
        public ControlConfig descBean
        {
            get
            {
                // Created on the first read and reused afterwards, so every read on the same
                // object returns one scratch ControlConfig with default values.
                if (_descBean == null)
                {
                    _descBean = new ControlConfig();
                }
                return _descBean;
            }
        }
    }
}
