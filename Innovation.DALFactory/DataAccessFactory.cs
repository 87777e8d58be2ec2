/*
 * Finds data-access implementations by reflection and keeps one instance of each in the
 * application-wide ASP.NET cache. The DAL setting is read once, when the factory type is first
 * used. It serves both as the assembly name and as the namespace prefix of that assembly's
 * classes. Each Create_ method appends a fixed class name to it and passes both to CreateObject.
 * CreateObject checks DataCache under the full class name and only loads the assembly and builds
 * an instance on a miss, storing it under that same name. Callers receive the object cast to the
 * matching Innovation.IDal interface.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Web;
using System.Diagnostics;

namespace Innovation.DALFactory
{
    /// <summary>
    /// 缓存管理
    /// </summary>
    public class DataCache
    {
        /// <summary>
        /// 获取一个缓存  系统全局缓存
        /// </summary>
        /// <param name="CacheKey">缓存键的名称</param>
        public static object GetCache(string CacheKey)
        {
            // The cache indexer returns null when the key is absent or the entry has been evicted,
            // and CreateObject treats that null as a miss.
            return HttpRuntime.Cache[CacheKey];
        }
        public static void SetCache(string CacheKey, object objObject)
        {
            // Insert replaces any entry already held under the key. With no expiration or
            // dependency given, the entry lives until it is removed or evicted under memory
            // pressure, after which the next lookup builds a new instance.
            HttpRuntime.Cache.Insert(CacheKey, objObject);
        }
    }
    /// <summary>
    ///数据访问抽象工厂
    ///提供IDAL各接口的实例化方法,以实现各Dal实现的相互独立
    /// </summary>
    public class DataAccessFactory
    {
        /// <summary>
        /// 基于数据库
        /// </summary>
        private static readonly string path =  ConfigurationSettings.AppSettings["DAL"];
        /// <summary>
        /// 反射机制传入一指定的程序集(程序集文件地址 /命名空间.类(可以用于实例化此类)) 与 缓存
        /// </summary>
        /// <param name="path">程序集名称</param>
        /// <param name="CacheKey">类的完全限定名，同时作为缓存键</param>
        private static object CreateObject(string path, string CacheKey)
        {
            // The cache key is the class's full name, so every call for the same class shares one
            // cached instance; on a hit neither the assembly nor the type is touched.
            object objType = DataCache.GetCache(CacheKey);
            // Two callers that miss at the same time can each build an instance; Insert keeps
            // whichever is stored last, and the other is returned only to its own caller.
            if (objType == null)
            {
                try
                {
                	
                    // Assembly.Load takes an assembly name, not a file path, so DAL must name an
                    // assembly the application can resolve. CreateInstance(string) matches the
                    // type name case-sensitively and returns null when no such type exists.
                    objType = Assembly.Load(path).CreateInstance(CacheKey);//反射机制，但缺陷只是提供无参构造函数。
                    // Null cannot be stored in the web cache, so for a missing class the insert
                    // throws and nothing is cached. Once an instance is stored, every caller shares
                    // the same object, so implementations must allow concurrent use.
                    DataCache.SetCache(CacheKey, objType);// 写入缓存
                }
                catch (Exception e)
                {
                    // Failures are written to debug output and passed on to the caller.
                    Debug.WriteLine(e.ToString());
                    throw;
                }
            }
            return objType;
        }
        
        /// <summary>
        /// With DAL set to "X", this loads assembly "X" and returns the cached or new
        /// "X.ArticleDal". If the setting is missing, path is null, the name becomes ".ArticleDal"
        /// and Assembly.Load(null) throws ArgumentNullException.
        /// </summary>
        public static  Innovation.IDal.IArticleDal Create_Article()
        {
            string className = path + ".ArticleDal";
            // The cast throws InvalidCastException if the loaded class does not implement
            // IArticleDal. Because the instance is already cached by then, later calls fail the
            // same way until the entry is evicted.
            return (Innovation.IDal.IArticleDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IArticleCollectSourceDal Create_ArticleCollectSource()
        {
            string className = path + ".ArticleCollectSourceDal";
            return (Innovation.IDal.IArticleCollectSourceDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IAuthorDal Create_Author()
        {
            string className = path + ".AuthorDal";
            return (Innovation.IDal.IAuthorDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IAuthorArticleDal Create_AuthorArticle()
        {
            string className = path + ".AuthorArticleDal";
            return (Innovation.IDal.IAuthorArticleDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSArticleClassificationDal Create_IMSArticleClassification()
        {
            string className = path + ".IMSArticleClassificationDal";
            return (Innovation.IDal.IIMSArticleClassificationDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSArticleSimilarDal Create_IMSArticleSimilar()
        {
            string className = path + ".IMSArticleSimilarDal";
            return (Innovation.IDal.IIMSArticleSimilarDal)CreateObject(path, className);
        }

        /// <summary>
        /// Like every Create_ method here, this returns the shared cached instance rather than a
        /// new object per call.
        /// </summary>
        public static  Innovation.IDal.IIMSAuthorInstitutionDal Create_IMSAuthorInstitution()
        {
            string className = path + ".IMSAuthorInstitutionDal";
            return (Innovation.IDal.IIMSAuthorInstitutionDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSAuthorKnowNodeDal Create_IMSAuthorKnowNode()
        {
            string className = path + ".IMSAuthorKnowNodeDal";
            return (Innovation.IDal.IIMSAuthorKnowNodeDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSAuthorRelationDal Create_IMSAuthorRelation()
        {
            string className = path + ".IMSAuthorRelationDal";
            return (Innovation.IDal.IIMSAuthorRelationDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSAuthorsLinkedDal Create_IMSAuthorsLinked()
        {
            string className = path + ".IMSAuthorsLinkedDal";
            return (Innovation.IDal.IIMSAuthorsLinkedDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSInstitutionDal Create_IMSInstitution()
        {
            string className = path + ".IMSInstitutionDal";
            return (Innovation.IDal.IIMSInstitutionDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSInstitutionDepartDal Create_IMSInstitutionDepart()
        {
            string className = path + ".IMSInstitutionDepartDal";
            return (Innovation.IDal.IIMSInstitutionDepartDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSInstitutionKnowNodeDal Create_IMSInstitutionKnowNode()
        {
            string className = path + ".IMSInstitutionKnowNodeDal";
            return (Innovation.IDal.IIMSInstitutionKnowNodeDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSInstitutionRelationDal Create_IMSInstitutionRelation()
        {
            string className = path + ".IMSInstitutionRelationDal";
            return (Innovation.IDal.IIMSInstitutionRelationDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSInstitutionsLinkedDal Create_IMSInstitutionsLinked()
        {
            string className = path + ".IMSInstitutionsLinkedDal";
            return (Innovation.IDal.IIMSInstitutionsLinkedDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IIMSLibrayClassificationDal Create_IMSLibrayClassification()
        {
            string className = path + ".IMSLibrayClassificationDal";
            return (Innovation.IDal.IIMSLibrayClassificationDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IReferenceArticleDal Create_ReferenceArticle()
        {
            string className = path + ".ReferenceArticleDal";
            return (Innovation.IDal.IReferenceArticleDal)CreateObject(path, className);
        }

        public static  Innovation.IDal.IReferenceArticleTypeDal Create_ReferenceArticleType()
        {
            // The suffix must match the implementing class name exactly, including case, or
            // CreateObject finds no type.
            string className = path + ".ReferenceArticleTypeDal";
            return (Innovation.IDal.IReferenceArticleTypeDal)CreateObject(path, className);
        }
    }
}
