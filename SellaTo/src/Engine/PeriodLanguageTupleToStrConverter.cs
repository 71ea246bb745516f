/*
 * Formats a vague date interval as display text for WPF multi-bindings. It expects three bound
 * values in order: the interval, a Language, and an IPeriodFormatter. Any of them with the wrong
 * type gives an empty string, a target type other than string gives null, and the formatter also
 * receives the user's date format source and default application language from UserData.
 */
using System;
using System.Windows.Data;
using SellaTo.Settings;
using SellaTo.Utils;

namespace SellaTo.Engine {

    public class PeriodLanguageTupleToStrConverter : IMultiValueConverter {
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (targetType != typeof(string)) {
                return null;
            }
            // Index 0 must hold the interval, and the code reads indexes 0 to 2 directly. So the
            // binding must supply at least three values; with only two, the access to value[2]
            // throws.
            if (!(value[0] is VagueLocalJulianSecondInterval obj)) {
                return String.Empty;
            }
            Language lang;
            var langObj = value[1];
            // Language is tested by type before unboxing, so an unset or unconverted binding value
            // yields empty text instead of an invalid cast.
            if (langObj is Language) {
                lang = (Language) langObj;
            } else {
                return String.Empty;
            }
            var formatter = value[2] as IPeriodFormatter;
            if (formatter == null) {
                return String.Empty;
            }
            return formatter.GetEventPeriodStr(obj,
                lang,
                UserData.DisplayDateTimeFormatSource,
                UserData.AppDefaultLanguage);
        }

        /// <summary>
        /// The conversion is one-way, and any binding that tries to write back gets
        /// NotImplementedException.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }

}
