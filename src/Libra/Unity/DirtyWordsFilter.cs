/*
 * Masks listed words in a text by replacing every character of each match with a chosen character.
 * Words are bucketed by their first UTF-16 code unit in a fixed array, so each position of the
 * text only checks words that start with its character. Matching is exact and case-sensitive, and
 * each scan skips past a match so matches never overlap.
 */
using System;
using System.Collections.Generic;

namespace Libra.Unity
{
    //敏感词过滤类
    public class DirtyWordsFilter {

        //保存字序词
        WordGroup[] MEMORYLEXICON = new WordGroup[65535];

        /// <summary>
        /// Set this before calling Filter; null or empty text is returned unchanged.
        /// </summary>
        string m_SourceText = string.Empty;

        public DirtyWordsFilter() { }

        public string SourceText { get { return m_SourceText; } set { m_SourceText = value; } }

        /// <summary>
        /// dirtyWord must be non-empty, since its first character picks the bucket; a duplicate is
        /// simply stored again.
        /// </summary>
        public void AddWord(string dirtyWord)
        {
            WordGroup elem = MEMORYLEXICON[(int)dirtyWord[0]];
            if (elem == null)
            {
                elem = new WordGroup();
                MEMORYLEXICON[(int)dirtyWord[0]] = elem; 
            }
            elem.Add(dirtyWord); 
        }

        /// <summary>
        /// Example: words "ab" then "abc" and text "abcd" with '*' give "**cd", because the first
        /// matching word in insertion order wins rather than the longest.
        /// </summary>
        public string Filter(char replaceChar)
        {
            if (!string.IsNullOrEmpty(m_SourceText))
            {
                char[] retChars = m_SourceText.ToCharArray();
                int sourTextLen = m_SourceText.Length;
                for (int i = 0; i < sourTextLen; i++)
                {
                    WordGroup group = MEMORYLEXICON[(int)SourceText[i]];
                    if (group == null)
                        continue;
                    //遍历字序词
                    for (int j = 0; j < group.Count(); j++)
                    {
                        string matchWord = group.GetWord(j);
                        int len = matchWord.Length;
                        if (len > 0)
                        {
                            // A word that would run past the end of the text cannot match here.
                            if (i + len > sourTextLen)
                                continue;
                            //开始匹配
                            bool match = true;
                            for (int k = 0; k < len; k++)
                            {
                                if (matchWord[k] != SourceText[i + k])
                                {
                                    match = false;
                                    break;
                                }
                            }
                            //如果完全匹配
                            if (match)
                            {
                                for (int k = 0; k < len; k++)
                                {
                                    retChars[i + k] = replaceChar;
                                }
                                // Together with the loop's i++, scanning resumes at the first
                                // character after the match.
                                i += len - 1;
                                break;
                            }
                        }
                    }
                }
                return new string(retChars);
            }
            return m_SourceText;
        }
    }

    //字序匹配实体
    class WordGroup
    {
        /// <summary>
        /// Words in insertion order, which sets match priority in Filter.
        /// </summary>
        List<string> groupList;

        public WordGroup()
        {
            groupList = new List<string>();
        }

        public void Add(string word)
        {
            groupList.Add(word);
        }

        public int Count()
        {
            return groupList.Count;
        }

        public string GetWord(int index)
        {
            return groupList[index];
        }
    }
}
