/*
 * Masks banned words in chat text. A static constructor loads the list once from one of two
 * resource files, chosen by OptionM.gappMode, drops blank and repeated lines, and sorts the list
 * longest first. GenHarmoniousWord removes spaces and asterisks from a copy of the text only to
 * find which words occur, then lets CleanBySingleBanWord mask each one in the original text.
 * IsBandWord needs an exact whole-string match.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.Text;
namespace Logic
{
    /// <summary>
    /// 命名定义： 所有的disable前面加ignore
    /// 注意ignoreChars里的字符与要在disableWords里用命名规则区分 比如小写x，和大写X，xx不能定义为ignoreChar
    /// </summary>
    public class BanWordM
    {
        /// <summary>
        /// Must match the class [ \*] hard-coded in CleanBySingleBanWord, or detection and masking
        /// disagree.
        /// </summary>
        private static string[] ignoreChars = new string[] { " ", "*"}; //这些字符被无视，不会作为屏蔽字的一部分 比如，我们认为"草*泥*马"里面的*号不是屏蔽字的一部分
        private static List<string> banWords = new List<string>();

        public BanWordM()
        {

        }

        static BanWordM()
        {
            string[] fileLines;
            if (OptionM.gappMode)
            {
                fileLines = FileUtil2.ReadResourceLines("etc/game/ban_words_gapp");
            }
            else
            {
                fileLines = FileUtil2.ReadResourceLines("etc/game/ban_words");
            }
            foreach (var line in fileLines)
            {
                var word = line.Trim();
                if (banWords.Contains(word))
                {
                    continue;
                }
                // An empty word would be contained in every text, so blank lines are dropped.
                if (word.Length <= 0)
                {
                    continue;
                }
                banWords.Add(word);
            }

            //对违禁词进行排序： 长度大到小排序
            banWords.Sort((x, y) => y.Length - x.Length);
        }

        /// <summary>
        /// 是否是黑名单里的屏蔽词
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static bool IsBandWord(string word)
        {
            return banWords.Contains(word);
        }

        /// <summary>
        /// 根据某个屏蔽词进行筛码
        /// </summary>
        /// <returns>The by single ban word.</returns>
        /// <param name="rawWord">Raw word.</param>
        /// <param name="ban">Ban.</param>
        public static string CleanBySingleBanWord(string rawWord, string ban)
        {
            string result = rawWord;
            StringBuilder sb = new StringBuilder();
            char[] banChars = ban.ToCharArray();
            foreach (var c in banChars)
            {
                sb.Append(Regex.Escape(c.ToString()));
                // Any run of spaces or asterisks may follow each escaped letter: ban "ab" gives a[
                // \*]*b[ \*]*, which matches "a * b " with its trailing space.
                sb.Append(@"[ \*]*");
            }
            string reg = sb.ToString();
            for (var m = Regex.Match(result, reg); m.Success; m = m.NextMatch())
            {
                if (m.Value.Length > 0)
                {
                    // Every copy of the matched text becomes two asterisks, whatever its length.
                    result = result.Replace(m.Value, "**");
                }
            }
            return result;
        }

        /// <summary>
        /// 根据给的字符串生成宠坏的聊天内容
        /// </summary>
        /// <param name="rawWord"></param>
        /// <returns></returns>
        public static string GenHarmoniousWord(string rawWord)
        {
            var temp = rawWord;
            string result = rawWord;

            //去除需要忽略的字符
            foreach (var ignore in ignoreChars)
            {
                temp = temp.Replace(ignore, string.Empty);
            }

            // Longest words go first, so a long word is masked whole before a shorter word inside
            // it splits it up. temp is never updated, so a word that is already masked still
            // passes the Contains test.
            foreach (var ban in banWords)
            {
                if (!temp.Contains(ban))
                {
                    continue;
                }
                result = CleanBySingleBanWord(result, ban);
            } //end foreach
            return result;
        }
    }
}
