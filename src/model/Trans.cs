/*
 * Translates the program's keyed texts into the chosen language, Russian or English. T looks a key
 * up, T1 also puts its argument in place of "$1"; an unknown key comes back as itself.
 */
using System.Collections.Generic;

namespace BrisaRo.model
{
    public static class Trans
    {
        /// <summary>
        /// The language the texts are shown in: "ru" or "en".
        /// </summary>
        public static string language = "ru";

        private static Dictionary<string, string[]> texts = new Dictionary<string, string[]>
        {
            // key, then the Russian and the English text
            { "L_PORT", new string[] { "Порт:", "Port:" } },
            { "L_PRINTER", new string[] { "Принтер:", "Printer:" } },
            { "W_PRINTER_SETTINGS", new string[] { "Настройки принтера", "Printer settings" } },
            { "L_REALLY_DELETE_PRINTER", new string[] { "Удалить принтер «$1»?", "Really delete printer \"$1\"?" } },
            { "L_SHOW_COMPLETE_CODE", new string[] { "Весь код", "Complete code" } },
            { "L_SHOW_LAYER_RANGE", new string[] { "Диапазон слоев", "Layer range" } },
            { "L_SHOW_SINGLE_LAYER", new string[] { "Один слой", "Single layer" } },
            { "W_PRINT_PAUSED", new string[] { "Печать приостановлена", "Print paused" } },
            { "B_CONTINUE_PRINTING", new string[] { "Продолжить печать", "Continue printing" } }
        };

        public static string T(string key)
        {
            string[] text;
            if (!texts.TryGetValue(key, out text)) return key;
            return language == "en" ? text[1] : text[0];
        }

        public static string T1(string key, string arg)
        {
            return T(key).Replace("$1", arg);
        }
    }
}
