/*
 * Holds one protocol key pattern as a bindable, XML-serializable view model. Each setter raises a
 * property-change notification, and assigning keyPattern also passes the whole object to
 * AsciiProtocolUtils.GetAsciiKeyPatternKeyAndPattern.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Melvolin.Framework.Core.Modular.WPF;
namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
/// <summary>
/// 协议参数
/// </summary>
public class AsciiKeyPattern:BaseViewModel
{
    /// <summary>
    /// 协议参数
    /// </summary>
    /// <param name="keyPattern"></param>
    public AsciiKeyPattern(string keyPattern)
    {
        // Goes through the keyPattern setter, so the helper call and the notification run as they
        // do for later assignments.
        this.keyPattern = keyPattern;
    }
    /// <summary>
    /// 协议参数
    /// </summary>
    public AsciiKeyPattern()
    {
    }
    [XmlIgnore]
    private int _sort;
    [XmlIgnore]
    private string _keyPattern = "";
    public int sort
    {
        get
        {
            return _sort;
        }

        set
        {
            _sort = value;
            this.NotifyPropertyChange("sort");
        }
    }
    /// <summary>
    /// 源表达式
    /// </summary>
    public string keyPattern
    {
        get
        {
            return _keyPattern;
        }

        set
        {
            // The new value is stored before the helper runs, so the helper sees it. A null value
            // is stored but skips the helper.
            _keyPattern = value;
            if(value!=null)
            AsciiProtocolUtils.GetAsciiKeyPatternKeyAndPattern(this);
            this.NotifyPropertyChange("keyPattern");
        }
    }
    /// <summary>
    /// The public backing fields are marked XmlIgnore, so XmlSerializer writes only the keys and
    /// pattern properties and not each value twice.
    /// </summary>
    [XmlIgnore]
    public String[] _keys = new string[0];
    /// <summary>
    /// 键集合
    /// </summary>
    public String[] keys {
        get
        {
            return _keys;
        }

        set
        {
            _keys = value;
            this.NotifyPropertyChange("keys");
        }
    }
    [XmlIgnore]
    public String _pattern="";
    /// <summary>
    /// 表达式
    /// </summary>
    public string pattern {
        get
        {
            return _pattern;
        }

        set
        {
            _pattern = value;
            this.NotifyPropertyChange("pattern");
        }
    }
}
}
