/*
 * Turns a day count into display text: the number followed by ordinal text built from SysTextData.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
	public class SimLoginBonusUtil
	{
        /// <summary>
        /// 日数から序数の日付の文字列を取得する
        /// </summary>
        /// <param name="day">日数</param>
        /// <returns>序数の日付文字列</returns>	
        public static string GetOrdinalDate(int day)
        {
            string strOrdinalDate = SysTextData.GetText("login_date_other");
            // Days 1, 2 and 3 use their own suffix keys; any other value, including 0, keeps the
            // login_date_other text.
            switch (day)
            {
                case 1:
                    strOrdinalDate = SysTextData.GetText("login_date_first");
                    break;
                case 2:
                    strOrdinalDate = SysTextData.GetText("login_date_second");
                    break;
                case 3:
                    strOrdinalDate = SysTextData.GetText("login_date_third");
                    break;
                default:
                    break;
            }
			// The chosen suffix is passed to the login_date text and then applied again through
			// FormatString.
			string mark = SysTextData.GetText("login_date", new string[] { strOrdinalDate });
			return day.ToString() + mark.FormatString(strOrdinalDate);
        }
	}
}
