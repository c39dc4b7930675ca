/*
 * Lets a WPF element carry one string per language plus, in Prop, the name of one of its own CLR
 * properties. When a language value changes while LanguageHelper.LanguageType matches that
 * language, the value is copied into the named property by reflection. Each handler reads Prop at
 * that moment, so Prop must be set before the language values. Values for other languages are only
 * stored, and nothing in this class reapplies them if LanguageType changes later.
 */
using System.Reflection;
using System.Windows;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;

namespace Melvolin.Language.Wpf {
    public class Text : DependencyObject {
        public static string GetProp(DependencyObject obj) {
            return (string) obj.GetValue(PropProperty);
        }

        public static void SetProp(DependencyObject obj, string value) {
            obj.SetValue(PropProperty, value);
        }

        /// <summary>
        /// Holds the target property name, for example "Content"; the default empty string makes
        /// every language handler return early. Its handler does nothing, so changing Prop alone
        /// never pushes a stored language value.
        /// </summary>
        public static readonly DependencyProperty PropProperty = DependencyProperty.RegisterAttached(
            "Prop", typeof(string), typeof(Text), new PropertyMetadata("", OnPropChanged));

        private static void OnPropChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {}

        public static string GetZHCN(DependencyObject obj) {
            return (string) obj.GetValue(ZHCNProperty);
        }

        public static void SetZHCN(DependencyObject obj, string value) {
            obj.SetValue(ZHCNProperty, value);
        }

        public static readonly DependencyProperty ZHCNProperty = DependencyProperty.RegisterAttached(
            "ZHCN", typeof(string), typeof(Text), new PropertyMetadata("", OnZHCNChanged));

        /// <summary>
        /// Runs only on an actual value change, so setting ZHCN to the default empty string does
        /// not fire it.
        /// </summary>
        private static void OnZHCNChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            if (LanguageHelper.LanguageType != LanguageType.ZHCN) {
                return;
            }

            var prop = GetProp(obj);
            if (string.IsNullOrEmpty(prop)) {
                return;
            }

            // GetProperty matches public instance properties by exact, case-sensitive name; an
            // unmatched name is silently ignored.
            var propertyInfo = obj.GetType().GetProperty(prop);
            if (propertyInfo != null) {
                // NewValue is a string, so the named property must accept a string or SetValue
                // throws.
                propertyInfo.SetValue(obj, e.NewValue, null);
            }
        }

        public static string GetEN(DependencyObject obj) {
            return (string) obj.GetValue(ENProperty);
        }

        public static void SetEN(DependencyObject obj, string value) {
            obj.SetValue(ENProperty, value);
        }

        public static readonly DependencyProperty ENProperty = DependencyProperty.RegisterAttached(
            "EN", typeof(string), typeof(LanguageHelper), new PropertyMetadata("", OnENChanged));

        /// <summary>
        /// Same steps as the ZHCN handler, gated on LanguageType.EN.
        /// </summary>
        private static void OnENChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            if (LanguageHelper.LanguageType != LanguageType.EN) {
                return;
            }

            var prop = GetProp(obj);
            if (string.IsNullOrEmpty(prop)) {
                return;
            }

            var propertyInfo = obj.GetType().GetProperty(prop);
            if (propertyInfo != null) {
                propertyInfo.SetValue(obj, e.NewValue, null);
            }
        }

        public static string GetJAJP(DependencyObject obj) {
            return (string) obj.GetValue(JAJPProperty);
        }

        public static void SetJAJP(DependencyObject obj, string value) {
            obj.SetValue(JAJPProperty, value);
        }

        public static readonly DependencyProperty JAJPProperty = DependencyProperty.RegisterAttached(
            "JAJP", typeof(string), typeof(LanguageHelper), new PropertyMetadata("", OnJAJPChanged));

        /// <summary>
        /// Same steps as the ZHCN handler, gated on LanguageType.JAJP.
        /// </summary>
        private static void OnJAJPChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            if (LanguageHelper.LanguageType != LanguageType.JAJP) {
                return;
            }

            var prop = GetProp(obj);
            if (string.IsNullOrEmpty(prop)) {
                return;
            }

            var propertyInfo = obj.GetType().GetProperty(prop);
            if (propertyInfo != null) {
                propertyInfo.SetValue(obj, e.NewValue, null);
            }
        }
    }
}
