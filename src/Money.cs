using System;

namespace Charge
{
    /// <summary>
    /// 金额转为人民币大写，如 1234.5 为 壹仟贰佰叁拾肆元伍角
    /// </summary>
    class Money
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "仟", "佰", "拾", "" };
        private static readonly string[] Groups = { "亿", "万", "" };
        private long cents;

        public Money(double value)
        {
            cents = (long)Math.Round(value * 100, MidpointRounding.AwayFromZero);
        }

        public string Convert()
        {
            long yuan = cents / 100;
            int jiao = (int)(cents / 10 % 10);
            int fen = (int)(cents % 10);
            string text = "";
            bool zero = false;
            for (int g = 0; g < 3; g++)
            {
                long part = g == 0 ? yuan / 100000000 : yuan / (long)Math.Pow(10000, 2 - g) % 10000;
                if (part == 0)
                {
                    zero = text != "";
                    continue;
                }
                for (int i = 0; i < 4; i++)
                {
                    int d = (int)(part / (long)Math.Pow(10, 3 - i) % 10);
                    if (d == 0)
                    {
                        zero = text != "";
                        continue;
                    }
                    if (zero)
                    {
                        text += "零";
                        zero = false;
                    }
                    text += Digits[d] + Units[i];
                }
                text += Groups[g];
            }
            if (text != "")
            {
                text += "元";
            }
            if (jiao != 0)
            {
                text += Digits[jiao] + "角";
            }
            if (fen != 0)
            {
                text += (jiao == 0 && text != "" ? "零" : "") + Digits[fen] + "分";
            }
            if (text == "")
            {
                return "零元整";
            }
            return fen == 0 && jiao == 0 ? text + "整" : text;
        }
    }
}
