/*
 * Builds lookup tables over the knowledge domain's trees, nodes and attributes, plus small fixed
 * word and numeral tables, and offers helpers that turn attribute values into keyword lists, pull
 * dates out of text and flatten a node's subtree. Every table is a static field filled by its
 * initializer when the Utilities type is initialized, so PublicModel.domain must already hold its
 * trees by then, and the tables stay snapshots of that moment. Several domain tables map a keyword
 * or value to an ArrayList of distinct "Serial@TreeName" strings, and GetObjString is the shared
 * step that turns an attribute name or value into keywords. An exception thrown by any initializer
 * makes the whole type unusable, including the helpers that never touch the domain.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using Connet;

namespace Innovation.Utility
{
    /// <summary>
    ///  有用的工具集
    /// </summary>
    public class Utilities
    {
        /// <summary>
        /// 返回空词的哈希表
        /// </summary>
        public static Hashtable emptyWordHashTb = GetEmptyWordHashTable();

        /// <summary>
        /// 返回空词的哈希表 
        /// </summary>
        /// <returns></returns>
        private static Hashtable GetEmptyWordHashTable()
        {
            Hashtable emptyWordTable = new Hashtable();

            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            // The name must match the embedded resource's manifest name exactly; the stream is
            // then decoded with Encoding.Default, the platform's default encoding.
            Stream s = a.GetManifestResourceStream("emptyWordsList.txt");
            StreamReader r = new StreamReader(s, System.Text.Encoding.Default);
            string line = "";
            
            int i = 0;
            while ((line = r.ReadLine()) != null)
            {
                // Counted before the duplicate check, so each value stays the true line number
                // even after skipped duplicates.
                i++;
                //去除已存在的
                if (!emptyWordTable.ContainsKey(line))
                {
                    emptyWordTable.Add(line, i);  
                }                
            }
            // Closing the reader also closes the underlying resource stream.
            r.Close();
            return emptyWordTable;
        }

        /// <summary>
        /// 返回空的英文词表
        /// </summary>
        public static Hashtable emptyEnglishWordTb = GetEmptyEnglishWords();

        private static Hashtable GetEmptyEnglishWords()
        {
            Hashtable emptyEnglishWordTb = new Hashtable();
            // Key and value are the same word. Lookups are case-sensitive with Hashtable's default
            // comparer, so a caller must lowercase first: "The" is not found. A word listed twice
            // here would make Add throw during type initialization.
            foreach (string tmpStopWord in new string[]{"a",       
                                                         "an",      
                                                         "and",     
                                                         "are",     
                                                         "as",      
                                                         "at",      
                                                         "be",      
                                                         "but",     
                                                         "by",      
                                                         "for",     
                                                         "if",      
                                                         "in",      
                                                         "into",    
                                                         "is",      
                                                         "it",      
                                                         "no",      
                                                         "not",     
                                                         "of",      
                                                         "on",      
                                                         "or",      
                                                         "s",       
                                                         "such",    
                                                         "t",       
                                                         "that",    
                                                         "the",     
                                                         "their",   
                                                         "then",    
                                                         "there",   
                                                         "these",   
                                                         "they",    
                                                         "this",    
                                                         "to",      
                                                         "was",     
                                                         "will",    
                                                         "with"})
            {
                emptyEnglishWordTb.Add(tmpStopWord, tmpStopWord);
            }
            return emptyEnglishWordTb;
        }

        /// <summary>
        /// 返回中文转换为数字的哈希表
        /// </summary>
        public static Hashtable chineseNumHashTab = GetChineseNumHashTab();

        private static Hashtable GetChineseNumHashTab()
        {
            // Holds the nine single digits plus "十"; lookup is by the one-character string.
            Hashtable chineseNumHashTab = new Hashtable();
            string[] tmpChineseNum = new string[] { "一", "二", "三", "四", "五", 
                "六", "七", "八", "九", "十"};
            for (int i = 0; i < tmpChineseNum.Length; i++)
            {
                // The value is the numeral's number, so "一" maps to 1 and "十" maps to 10.
                chineseNumHashTab.Add(tmpChineseNum[i], i + 1);
            }
            return chineseNumHashTab;
        }
        /// <summary>
        /// 一个中对应的值的哈希表
        /// </summary>
        /// <returns></returns>
        public static Hashtable chinesNumWeightHt = GetChineseWeightHt();
        private static Hashtable GetChineseWeightHt()
        {
            // Place-value multipliers: for example the digit value of "三" (3) times the weight of
            // "百" (100) is 300. "十" is in both tables, as the digit 10 there and as the multiplier
            // 10 here.
            Hashtable chinesNumWeightHt = new Hashtable();
            chinesNumWeightHt.Add("十", 10);
            chinesNumWeightHt.Add("百", 100);
            chinesNumWeightHt.Add("千", 1000);
            chinesNumWeightHt.Add("万", 10000);
            return chinesNumWeightHt;
        }

        /// <summary>
        /// 返回旅程术语对应的天数
        /// </summary>
        public static Hashtable tourDaysMeanHashTab = GetTourDaysMean();
        private static Hashtable GetTourDaysMean()
        {
            Hashtable tourDaysMeanHashTab = new Hashtable();
            return tourDaysMeanHashTab;
        }

        /// <summary>
        /// 返回Hashtable(key:属性值,value:知识树＋知识限名称)
        /// </summary>
        public static Hashtable knowNodeAttri = GetKnowNodeAttri();
        private static Hashtable GetKnowNodeAttri()
        {
            // Key: each keyword GetObjString yields from an attribute value; value: ArrayList of
            // distinct "Serial@TreeName" strings of the nodes carrying it. Trees whose Comment
            // contains "支撑知识树" are included here, unlike in AttriValue2AttriNameHt and
            // AttriNameHt.
            Hashtable tmpTable = new Hashtable();
            //遍历知识树
            foreach (KnowTree kt in PublicModel.domain.KnowTreeList)
            {
                //遍历知识节点
                foreach (KnowNode kn in kt.KnowNodeList)
                {//(key:属性值,value:知识树＋知识限名称)
                    // A node with Serial 3 in tree "T" whose value is the string "Red" adds "3@T"
                    // under key "red", since plain values are lowercased by GetObjString.
                    string tmpValueForTable = kn.Serial + "@" + kt.TreeName;
                    //遍历属性
                    foreach (Connet.Attribute tmpAttri in kn.Attributes)
                    {
                        // Null values are skipped because GetObjString calls GetType on its
                        // argument.
                        if (tmpAttri.AttrValue != null)
                        {
                            ArrayList tmpList = GetAttributesValueList(tmpAttri);
                            foreach (string tmpAr in tmpList)
                            {
                                if (tmpTable.Contains(tmpAr))
                                {
                                    //里面含有值
                                    ArrayList tmpList2 = (ArrayList)tmpTable[tmpAr];
                                    // One node can reach the same keyword twice, through two
                                    // attributes or a compound value repeating a word; this check
                                    // keeps the node once per key.
                                    if (!tmpList2.Contains(tmpValueForTable))
                                    {
                                        tmpList2.Add(tmpValueForTable);
                                        // The list was already changed in place, so removing and
                                        // re-adding the key stores the same reference again and
                                        // leaves the entry as the Add made it.
                                        tmpTable.Remove(tmpAr);
                                        tmpTable.Add(tmpAr, tmpList2);
                                    }

                                }
                                else
                                {
                                    //里面不含值
                                    ArrayList tmpList1 = new ArrayList();
                                    tmpList1.Add(tmpValueForTable);
                                    tmpTable.Add(tmpAr, tmpList1);
                                }
                            }

                        }
                    }
                }
            }
            return tmpTable;
        }

        /// <summary>
        /// 返回属性值的关键词列表
        /// </summary>
        /// <param name="attri"></param>
        /// <returns></returns>
        private static ArrayList GetAttributesValueList(Connet.Attribute attri)
        {
            // AttrValue must be non-null; each caller in this class checks that before calling.
            return GetObjString(attri.AttrValue);
        }

        /// <summary>
        /// 获取对象值对应的关键词列表
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ArrayList GetObjString(object obj)
        {
            // Walks a Meaning structure depth-first and collects keyword strings in visit order,
            // keeping duplicates. obj must not be null, since GetType is called on it, and the
            // same holds for every part reached by recursion.
            ArrayList tmpStringList = new ArrayList();

            //判断obj是否为meaing类型
            if ((obj.GetType()).IsSubclassOf(typeof(Connet.Meaning)))
            {//如果是
                if (obj.GetType().FullName == "Connet.Concept")
                {//如果是概念类型
                    // Concept names are added as they are, not lowercased, unlike plain values in
                    // the else branch.
                    tmpStringList.Add(((Connet.Concept)obj).ConcName);
                }
                if (obj.GetType().FullName == "Connet.MeanBind")
                {//必须是绑定类型
                    // Bind keywords come before Core keywords. AddRange copies the elements, so
                    // clearing the child list afterwards leaves tmpStringList intact.
                    ArrayList tmpList1 = GetObjString(((Connet.MeanBind)obj).Bind);
                    tmpStringList.AddRange(tmpList1);
                    tmpList1.Clear();
                    ArrayList tmpList2 = GetObjString(((Connet.MeanBind)obj).Core);
                    tmpStringList.AddRange(tmpList2);
                    tmpList2.Clear();
                }
                if (obj.GetType().FullName == "Connet.MeanState")
                {//必须是状态类型
                    // Keywords come in the order Action, ActObject, Subject, then each entry of
                    // States.
                    ArrayList tmpList1 = GetObjString(((Connet.MeanState)obj).Action);
                    tmpStringList.AddRange(tmpList1);
                    tmpList1.Clear();
                    ArrayList tmpList2 = GetObjString(((Connet.MeanState)obj).ActObject);
                    tmpStringList.AddRange(tmpList2);
                    tmpList2.Clear();
                    ArrayList tmpList3 = GetObjString(((Connet.MeanState)obj).Subject);
                    tmpStringList.AddRange(tmpList3);
                    tmpList3.Clear();
                    foreach (object tmpObj in ((Connet.MeanState)obj).States)
                    {
                        ArrayList tmpList = GetObjString(tmpObj);
                        tmpStringList.AddRange(tmpList);
                        tmpList.Clear();
                    }
                }
                if (obj.GetType().FullName == "Connet.Logic")
                {//逻辑类型
                    // Each Parameter entry is expanded in turn, so nested Logic or MeanState parts
                    // end up flattened into one list.
                    foreach (object tmpObj in ((Connet.Logic)obj).Parameter)
                    {
                        ArrayList tmpList = GetObjString(tmpObj);
                        tmpStringList.AddRange(tmpList);
                        tmpList.Clear();
                    }
                }
            }
            else
            {//否则
                // Any other value, such as a string or number, becomes one lowercased ToString
                // result: 42 gives "42" and "Red" gives "red".
                tmpStringList.Add(obj.ToString().ToLower());
            }
            return tmpStringList;
        }

        /// <summary>
        /// 根据知识树名称获得知识树的属性名称
        /// </summary>
        /// <param name="treeName"></param>
        /// <returns></returns>
        public static string GetTreeAttriName(string treeName)
        {
            // Collects distinct attribute-name prefixes, in first-seen order, from the first tree
            // whose TreeName equals treeName, then appends each followed by "@": names "color_1",
            // "color_2" and "size_1" give "color@size@". With no tree of that name nothing is
            // appended.
            StringBuilder sb = new StringBuilder();
            ArrayList nameList = new ArrayList();
            foreach (KnowTree kt in PublicModel.domain.KnowTreeList)
            {
                if (kt.TreeName == treeName)
                {
                    // Reads the nodes that enumerating kt.Root yields, not kt.KnowNodeList as the
                    // table builders do.
                    foreach (KnowNode kn in kt.Root)
                    {
                        foreach (Connet.Attribute at in kn.Attributes)
                        {
                            string tmpAttriName = at.AttrName.ToString();
                            // Everything from the last "_" on is dropped, so "a_b_2" becomes
                            // "a_b".
                            int index = tmpAttriName.LastIndexOf("_");
                            tmpAttriName = tmpAttriName.Substring(0, index);
                            if (nameList.Contains(tmpAttriName))
                            {
                                continue;
                            }
                            nameList.Add(tmpAttriName);                             
                        }
                    }
                    // Stops after the first matching tree, so later trees with the same name are
                    // ignored.
                    break;
                }                
            }         
            foreach (string tmpName in nameList)
            {
               sb.Append(tmpName);
               sb.Append("@");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 把字符串中的时间字符提取出来
        /// </summary>
        /// <returns></returns>
        public static System.Collections.ArrayList DigOutTimeInfoFromStr(string sourceStr)
        {
            System.Collections.ArrayList tmpList = new System.Collections.ArrayList();
            // Alternatives are tried left to right at each position, so the fullest form wins: in
            // "2023年5月6日" the first alternative takes all nine characters, not "2023年5月" or
            // "5月6日". The other forms are year-month, month-day, hyphenated "2023-5-6" and a bare
            // month; months and days take one or two digits, years any count.
            Regex r = new Regex(@"\d+[年]\d?\d[月]\d?\d[日]|\d+[年]\d?\d[月]|\d?\d[月]\d?\d[日]|\d+-\d?\d-\d?\d|\d?\d[月]", RegexOptions.None);
            MatchCollection ms = r.Matches(sourceStr);
            foreach (Match m in ms)
            {
                // Same text as the match value.
                string tmpStr = sourceStr.Substring(m.Index, m.Length);
                TimeInfo tmpTimeInfo = new TimeInfo();
                // EndPos is exclusive: in "于2023年5月6日出发" the match starts at 1 with length 9,
                // giving StartPos 1 and EndPos 10.
                tmpTimeInfo.StartPos = m.Index;
                tmpTimeInfo.EndPos = m.Index+m.Length;
                // Parsed as Chinese dates whatever the current culture. A match that is no real
                // date, such as "2月30日", is skipped and the others are kept.
                DateTime dateTimeInfo;
                if (!DateTime.TryParse(tmpStr, System.Globalization.CultureInfo.GetCultureInfo("zh-CN"), System.Globalization.DateTimeStyles.None, out dateTimeInfo))
                    continue;
                tmpTimeInfo.DateTimeInfo = dateTimeInfo;
                
                // Entries come in order of position in sourceStr, because Matches scans left to
                // right without overlapping matches.
                tmpList.Add(tmpTimeInfo);
            }
            return tmpList;
        }

        /// <summary>
        /// 获取属性值为索引,属性名称为值的哈希表
        /// </summary>
        public static Hashtable AttriValue2AttriNameHt = GetAttriValue2AttriNameHt();
        private static Hashtable GetAttriValue2AttriNameHt()
        {
            // Key: each value keyword of an attribute; value: ArrayList of distinct attribute-name
            // keywords carrying it, over all nodes of trees whose Comment lacks "支撑知识树". Comment
            // must be non-null for the Contains check.
            Hashtable tmpTable = new Hashtable();
            //遍历知识树
            foreach (KnowTree kt in PublicModel.domain.KnowTreeList)
            {
                if (kt.Comment.Contains("支撑知识树"))
                  continue;
                //遍历知识节点
                foreach (KnowNode kn in kt.KnowNodeList)
                {
                    //遍历属性
                    foreach (Connet.Attribute tmpAttri in kn.Attributes)
                    {
                        //创建key为属性名称的key
                        if (tmpAttri.AttrValue != null)
                        {
                            // Names go through GetObjString too, so a Concept name gives its
                            // ConcName and a compound name several keywords; each name keyword is
                            // paired with each value keyword. Name keywords ["X"] and value "Red"
                            // add "X" under key "red".
                            ArrayList attriNameList = GetObjString(tmpAttri.AttrName);
                            foreach (string attriName in attriNameList)
                            {
                                //创建key为属性值的属性名称数组表
                                ArrayList valueList = GetAttributesValueList(tmpAttri);
                                foreach (string value in valueList)
                                {
                                    if (tmpTable.Contains(value))
                                    {
                                        ArrayList AttriNameList = (ArrayList)tmpTable[value];
                                        if (!AttriNameList.Contains(attriName) ) 
                                        {
                                            AttriNameList.Add(attriName);
                                            // The list is already changed in place, so this stores
                                            // the same reference again under the same key.
                                            tmpTable.Remove(value);
                                            tmpTable.Add(value, AttriNameList);
                                        }
                                    }
                                    else
                                    {
                                        ArrayList AttriNameList = new ArrayList();
                                        AttriNameList.Add(attriName);
                                        tmpTable.Add(value, AttriNameList);
                                    }
                                }
                            }                            
                        }
                    }
                }
            }
            return tmpTable;
        }

        /// <summary>
        /// 获取type(key为"机型名称",value为知识树名称@知识节点编号)
        /// </summary>
        public static Hashtable ProductTypeHashTable = GetProductTypeHT();
        private static Hashtable GetProductTypeHT()
        {
            // Key: lowercased ToString of the value of an attribute whose name is a Concept with
            // Phrase "型号"; value: distinct "Serial@TreeName" strings. Values use ToString
            // directly, not GetObjString, so a Meaning value is keyed by its ToString text. All
            // trees are read, support trees included.
            Hashtable tmpTable = new Hashtable();
            //遍历知识树
            foreach (KnowTree kt in PublicModel.domain.KnowTreeList)
            {
                //遍历知识节点
                foreach (KnowNode kn in kt.KnowNodeList)
                {
                    //遍历属性
                    foreach (Connet.Attribute tmpAttri in kn.Attributes)
                    {
                        // The is test is false for a null name, so such attributes are passed
                        // over.
                        if (tmpAttri.AttrName is Connet.Concept)
                        {
                            if (((Connet.Concept)tmpAttri.AttrName).Phrase.ToString() == "型号")
                            {
                                if (tmpAttri.AttrValue != null)
                                {
                                    // Keys are lowercased, so a value "ABC-1" is stored as "abc-1"
                                    // and lookups must lowercase first.
                                    if (!tmpTable.Contains(tmpAttri.AttrValue.ToString().ToLower()))
                                    {
                                        ArrayList tmpList = new ArrayList();
                                        tmpList.Add(kn.Serial + "@" + kt.TreeName);
                                        tmpTable.Add(tmpAttri.AttrValue.ToString().ToLower(), tmpList);
                                    }
                                    else
                                    {
                                        ArrayList tmpList = (ArrayList)tmpTable[tmpAttri.AttrValue.ToString().ToLower()];
                                        if (!tmpList.Contains(kn.Serial + "@" + kt.TreeName))
                                        {
                                            tmpList.Add(kn.Serial + "@" + kt.TreeName);
                                            tmpTable.Remove(tmpAttri.AttrValue.ToString().ToLower());
                                            tmpTable.Add(tmpAttri.AttrValue.ToString().ToLower(), tmpList);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            return tmpTable;
        }

        /// <summary>
        /// 获取(key:价格,value:知识树@知识节点Serial)
        /// </summary>
        public static Hashtable ProductPriceHashTable = GetProductPriceHt();
        private static Hashtable GetProductPriceHt()
        {
            // Key: the attribute value converted to double and boxed; value: distinct
            // "Serial@TreeName" strings, for names whose Phrase is "价格". A lookup must pass a
            // double: a boxed int 5 or the string "5" does not equal the key 5.0.
            Hashtable tmpTable = new Hashtable();
            //遍历知识树
            foreach (KnowTree kt in PublicModel.domain.KnowTreeList)
            {
                //遍历知识节点
                foreach (KnowNode kn in kt.KnowNodeList)
                {
                    //遍历属性
                    foreach (Connet.Attribute tmpAttri in kn.Attributes)
                    {
                        if (tmpAttri.AttrName is Connet.Concept && tmpAttri.AttrValue != null)
                        {
                            if (((Connet.Concept)tmpAttri.AttrName).Phrase.ToString() == "价格")
                            { 
                                double tmpPrice = Convert.ToDouble(tmpAttri.AttrValue);
                                if (tmpTable.Contains(tmpPrice))
                                { 
                                    string tmpString = kn.Serial + "@" + kt.TreeName;
                                    ArrayList tmpList = (ArrayList)tmpTable[tmpPrice];
                                    if (!tmpList.Contains(tmpString))
                                    {
                                        tmpList.Add(tmpString);
                                    }
                                    // Runs even when the node was already listed, and re-stores
                                    // the same list reference under the same key.
                                    tmpTable.Remove(tmpPrice);
                                    tmpTable.Add(tmpPrice,tmpList);
                                }
                                else
                                {
                                    ArrayList tmpList = new ArrayList();
                                    string tmpString = kn.Serial + "@" + kt.TreeName;
                                    tmpList.Add(tmpString);
                                    tmpTable.Add(tmpPrice,tmpList);
                                }
                            }
                        }

                    }
                }
            }
            return tmpTable;
        }

        /// <summary>
        /// 获取(key:颜色，value:知识树@知识节点Serial)
        /// </summary>
        public static Hashtable ColorHashTable = GetColorHt();
        private static Hashtable GetColorHt()
        {
            // Same shape as the price table for Phrase "机身颜色", but keyed by the value's ToString
            // with case kept, so unlike the model table lookups are case-sensitive.
            Hashtable tmpTable = new Hashtable();
            //遍历知识树
            foreach (KnowTree kt in PublicModel.domain.KnowTreeList)
            {
                //遍历知识节点
                foreach (KnowNode kn in kt.KnowNodeList)
                {
                    //遍历属性
                    foreach (Connet.Attribute tmpAttri in kn.Attributes)
                    {
                        if (tmpAttri.AttrName is Connet.Concept && tmpAttri.AttrValue != null)
                        {
                            if (((Connet.Concept)tmpAttri.AttrName).Phrase.ToString() == "机身颜色")
                            {
                                string tmpColor = tmpAttri.AttrValue.ToString();
                                if (tmpTable.Contains(tmpColor))
                                {
                                    string tmpString = kn.Serial + "@" + kt.TreeName;
                                    ArrayList tmpList = (ArrayList)tmpTable[tmpColor];
                                    if (!tmpList.Contains(tmpString))
                                    {
                                        tmpList.Add(tmpString);
                                    }
                                    tmpTable.Remove(tmpColor);
                                    tmpTable.Add(tmpColor, tmpList);
                                }
                                else
                                {
                                    ArrayList tmpList = new ArrayList();
                                    string tmpString = kn.Serial + "@" + kt.TreeName;
                                    tmpList.Add(tmpString);
                                    tmpTable.Add(tmpColor, tmpList);
                                }
                            }
                        }

                    }
                }
            }
            return tmpTable;
        }

        /// <summary>
        /// 获得知识域中包含支撑知识树的属性
        /// </summary>
        public static ArrayList supportAttriList = GetSupportAttriList();
        /// <summary>
        /// 获取支撑知识树属性
        /// </summary>
        /// <returns></returns>
        private static ArrayList GetSupportAttriList()
        {
            // One SupportTreeExpress per tree whose Comment contains "支撑知识树", in tree order;
            // Comment must be non-null for the check.
            ArrayList tmpList = new ArrayList(1);
            //遍历知识树
            foreach (KnowTree kt in PublicModel.domain.KnowTreeList)
            {
                StringBuilder sb = new StringBuilder(10);
                if (!kt.Comment.Contains("支撑知识树"))
                    continue;             
                //遍历知识节点
                Hashtable table = new Hashtable();
                // Node names must be distinct within a support tree, since Hashtable.Add throws on
                // a duplicate key.
                foreach (KnowNode kn in kt.KnowNodeList)
                {
                    // Each name is followed by "|": nodes "A" then "B" give Express "A|B|".
                    sb.Append(kn.Name);
                    sb.Append("|");
                    string tmpStr = kn.Serial + "@" + kt.TreeName;
                    table.Add(kn.Name, tmpStr);
                }
                SupportTreeExpress supportTree = new SupportTreeExpress();
                supportTree.AttNameAndNodes = table;
                supportTree.Express = sb.ToString();               
                tmpList.Add(supportTree);
            }
            return tmpList;
        }

        /// <summary>
        /// 获取(key:属性名称,value:知识节点Serial@知识树名称@出现顺序)
        /// </summary>
        public static Hashtable AttriNameHt = GetAttriNameKnowNodesHt();
        ///<summary>
        ///获取属性名称对应的知识节点列表Hashtable
        /// </summary>
        /// <returns></returns>
        private static Hashtable GetAttriNameKnowNodesHt()
        {
            // Key: each attribute-name keyword from GetObjString; value: distinct
            // "Serial@TreeName@i" strings, where i is the attribute's 0-based position within its
            // node. Trees whose Comment contains "支撑知识树" are skipped.
            Hashtable tmpHt = new Hashtable();
            //遍历知识树
            foreach (KnowTree kt in PublicModel.domain.KnowTreeList)
            {
                if (kt.Comment.Contains("支撑知识树"))
                    continue;
                //遍历知识节点
                foreach (KnowNode kn in kt.KnowNodeList)
                {
                    // Reset for each node, so positions restart at 0 per node.
                    int i = 0;
                    //遍历属性
                    foreach (Connet.Attribute tmpAttri in kn.Attributes)
                    {
                        //获得属性名称对应的数组
                        ArrayList tmpList = GetObjString(tmpAttri.AttrName);
                        foreach (string tmpAttriName in tmpList)
                        {
                            // Node 7 in tree "T" with attributes named "A" then "B" adds "7@T@0"
                            // under "A" and "7@T@1" under "B".
                            string tmpStr = kn.Serial + "@" + kt.TreeName + "@" + i.ToString();
                            if (!tmpHt.Contains(tmpAttriName))
                            {
                                ArrayList tmpArr = new ArrayList();
                                tmpArr.Add(tmpStr);
                                tmpHt.Add(tmpAttriName, tmpArr);
                            }
                            else
                            {
                                ArrayList tmpArr = (ArrayList)tmpHt[tmpAttriName];
                                if (!tmpArr.Contains(tmpStr))
                                {
                                    tmpArr.Add(tmpStr);
                                }
                                tmpHt.Remove(tmpAttriName);
                                tmpHt.Add(tmpAttriName, tmpArr);
                            }
                        }
                        // Advanced once per attribute, after all its name keywords, so keywords of
                        // one compound name share a position.
                        i++;
                    }
                }
            }
            return tmpHt;
        }

        /// <summary>
        /// Returns the node and all its descendants in post-order, each child's subtree first and
        /// the node itself last. A root R with children A (a leaf) and B (whose only child is C)
        /// gives [A, C, B, R]; a leaf gives a one-element list holding itself.
        /// </summary>
        public static ArrayList GetAllChildrenOfKnowNode(KnowNode kn)
        {
            ArrayList tmpAl = new ArrayList();
            // A Count below 1 marks a leaf and ends the recursion.
            if (kn.Children.Count < 1)
            {
                tmpAl.Add(kn);
                return tmpAl;
            }
            foreach (KnowNode tmpKn in kn.Children)
            { 
               System.Collections.ArrayList tmpAl1 = GetAllChildrenOfKnowNode(tmpKn);
               tmpAl.AddRange(tmpAl1);               
            }
            tmpAl.Add(kn);
            return tmpAl;
        }        
    }
    /// <summary>
    /// 时间信息对象
    /// </summary>
    public class TimeInfo
    {       
        private System.DateTime dt;
        private int iStart;
        private int iEnd;
        public TimeInfo()
        {
            // The defaults 9999-01-01 and -1 mark a TimeInfo whose date and span have not been
            // set; DigOutTimeInfoFromStr sets all three before adding an entry.
            dt = new System.DateTime(9999,1,1);
            iStart = -1;
            iEnd = -1;
        }
        public System.DateTime DateTimeInfo
        {
            get
            {
                return dt;
            }
            set
            {
                dt = value;
            }
        }
        public int StartPos
        {
            get
            {
                return iStart;
            }
            set
            {
                iStart = value;
            }
        }
        public int EndPos
        {
            get
            {
                return iEnd;
            }
            set
            {
                iEnd = value;
            }
        }

    }
    /// <summary>
    /// Holds one support tree as GetSupportAttriList fills it: AttNameAndNodes maps each node Name
    /// to "Serial@TreeName", and Express holds the node names each followed by "|".
    /// </summary>
    public class SupportTreeExpress
    {
        /// <summary>
        /// 共有的属性名称分别对知识节点名称和节点序号和知识树名称的列表所组成的哈希表
        /// </summary>
        public System.Collections.Hashtable AttNameAndNodes;
        /// <summary>
        /// 属性名称
        /// </summary>
        public string Express;
    }
}
