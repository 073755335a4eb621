/*
 * Masks listed words in a string. Filter splits the @-separated list into the static array on
 * first use, then runs Replace once per word, each pass working on the previous pass's output.
 * Replace matches case-insensitively by comparing upper-cased copies and recurses on the text
 * after each hit, so every occurrence becomes ***.
 */
using System;
using UnityEngine;

//脏话过滤类：输入要检查的文本字符串、查找或判断是否含有脏话， 将脏话替换为***号并返回
public class WordFilter
{
    public static WordFilter mInstance;
    public static string[] TF_DirtyTextArray;
    public static string TF_DirtyTextAll = "fuck@dick@cock@prick@ass@pussy@bitch@suck@sex@cuss@abuse@balls@drug@porn@pee@shit@whore@tit@punk@wanker@gay@dame@yack@bullshit@dammit@bastard";


    //====过滤某字段并返回过滤后的字段====
    public static string Filter(string sOriginText)
    {
        if (TF_DirtyTextArray == null)
        {
            TF_DirtyTextArray = TF_DirtyTextAll.Split('@');
        }
        string StrTemp = sOriginText;
        int AryLength = TF_DirtyTextArray.Length;
        for (int k = 0; k < AryLength; k++)
        {
            // Matching is by substring and in list order, so "class" becomes "cl***", and
            // "bullshit" becomes "bull***" because "shit" is replaced before "bullshit" is tried.
            StrTemp = Replace(StrTemp, TF_DirtyTextArray[k], "***");
        }
        return StrTemp;
    }

    //====替换脏话====
    public static string Replace(string sOriginText, string sDirtyWord, string sTo)
    {
        string s1;
        string s2;
        s1 = sOriginText.ToUpper();
        s2 = sDirtyWord.ToUpper();
        var i = s1.IndexOf(s2);
       
        if (i != -1)
        {
            // Indices found in the upper-cased copy are applied to the original text. The
            // recursive call handles only the remainder after the match, so an inserted *** is
            // never rescanned.
            sOriginText = sOriginText.Substring(0, i - 0) + sTo +
                        Replace(sOriginText.Substring(i + sDirtyWord.Length), sDirtyWord, sTo);
        }
        return sOriginText;
    }
 }
