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
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // Returns null when the key is absent or the entry has been evicted.
            return objCache[CacheKey];
        }
        public static void SetCache(string CacheKey, object objObject)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // Insert with no expiry keeps the entry until the application restarts or the cache
            // evicts it under memory pressure. After an eviction, the next request rebuilds the
            // object by reflection.
            objCache.Insert(CacheKey, objObject);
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
            // The full class name is the cache key, so two factory methods that build the same
            // name share one instance.
            object objType = DataCache.GetCache(CacheKey);
            if (objType == null)
            {
                // Two requests can both miss the cache at once; each then creates its own
                // instance, and the last Insert replaces the first.
                try
                {
                	
                    // Assembly.Load throws if the assembly cannot be found, and CreateInstance
                    // needs a public parameterless constructor. CreateInstance returns null when
                    // no type has this name, and that null is passed on to be cached.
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
        /// Each factory below follows the same pattern, building the class name by joining the
        /// configured prefix and a fixed suffix.
        /// </summary>
        public static  Innovation.IDal.IArticleDal Create_Article()
        {
            // The configured value serves both as the assembly name and as the namespace prefix,
            // so the implementing classes must sit in a namespace that matches the assembly name.
            // For example, a value of "X.SQLServerDAL" loads assembly X.SQLServerDAL and creates
            // X.SQLServerDAL.ArticleDal.
            string ClassNamespace = path+"."+"ArticleDal";
            object objType = CreateObject(path, ClassNamespace);
            // A loaded class that does not implement this interface makes the cast throw
            // InvalidCastException here. In that case the wrong object has already been cached.
            return (Innovation.IDal.IArticleDal)objType;
        }

        public static  Innovation.IDal.IArticleCollectSourceDal Create_ArticleCollectSource()
        {
            string ClassNamespace = path+"."+"ArticleCollectSourceDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IArticleCollectSourceDal)objType;
        }

        public static  Innovation.IDal.IAuthorDal Create_Author()
        {
            string ClassNamespace = path+"."+"AuthorDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IAuthorDal)objType;
        }

        public static  Innovation.IDal.IAuthorArticleDal Create_AuthorArticle()
        {
            string ClassNamespace = path+"."+"AuthorArticleDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IAuthorArticleDal)objType;
        }

        public static  Innovation.IDal.IIMSArticleClassificationDal Create_IMSArticleClassification()
        {
            string ClassNamespace = path+"."+"IMSArticleClassificationDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSArticleClassificationDal)objType;
        }

        public static  Innovation.IDal.IIMSArticleSimilarDal Create_IMSArticleSimilar()
        {
            string ClassNamespace = path+"."+"IMSArticleSimilarDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSArticleSimilarDal)objType;
        }

        public static  Innovation.IDal.IIMSAuthorInstitutionDal Create_IMSAuthorInstitution()
        {
            string ClassNamespace = path+"."+"IMSAuthorInstitutionDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSAuthorInstitutionDal)objType;
        }

        public static  Innovation.IDal.IIMSAuthorKnowNodeDal Create_IMSAuthorKnowNode()
        {
            string ClassNamespace = path+"."+"IMSAuthorKnowNodeDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSAuthorKnowNodeDal)objType;
        }

        public static  Innovation.IDal.IIMSAuthorRelationDal Create_IMSAuthorRelation()
        {
            string ClassNamespace = path+"."+"IMSAuthorRelationDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSAuthorRelationDal)objType;
        }

        public static  Innovation.IDal.IIMSAuthorsLinkedDal Create_IMSAuthorsLinked()
        {
            string ClassNamespace = path+"."+"IMSAuthorsLinkedDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSAuthorsLinkedDal)objType;
        }

        public static  Innovation.IDal.IIMSInstitutionDal Create_IMSInstitution()
        {
            string ClassNamespace = path+"."+"IMSInstitutionDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSInstitutionDal)objType;
        }

        public static  Innovation.IDal.IIMSInstitutionDepartDal Create_IMSInstitutionDepart()
        {
            string ClassNamespace = path+"."+"IMSInstitutionDepartDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSInstitutionDepartDal)objType;
        }

        public static  Innovation.IDal.IIMSInstitutionKnowNodeDal Create_IMSInstitutionKnowNode()
        {
            string ClassNamespace = path+"."+"IMSInstitutionKnowNodeDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSInstitutionKnowNodeDal)objType;
        }

        public static  Innovation.IDal.IIMSInstitutionRelationDal Create_IMSInstitutionRelation()
        {
            string ClassNamespace = path+"."+"IMSInstitutionRelationDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSInstitutionRelationDal)objType;
        }

        public static  Innovation.IDal.IIMSInstitutionsLinkedDal Create_IMSInstitutionsLinked()
        {
            string ClassNamespace = path+"."+"IMSInstitutionsLinkedDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSInstitutionsLinkedDal)objType;
        }

        public static  Innovation.IDal.IIMSLibrayClassificationDal Create_IMSLibrayClassification()
        {
            string ClassNamespace = path+"."+"IMSLibrayClassificationDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IIMSLibrayClassificationDal)objType;
        }

        public static  Innovation.IDal.IReferenceArticleDal Create_ReferenceArticle()
        {
            string ClassNamespace = path+"."+"ReferenceArticleDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IReferenceArticleDal)objType;
        }

        public static  Innovation.IDal.IReferenceArticleTypeDal Create_ReferenceArticleType()
        {
            string ClassNamespace = path+"."+"ReferenceArticleTypeDal";
            object objType = CreateObject(path, ClassNamespace);
            return (Innovation.IDal.IReferenceArticleTypeDal)objType;
        }
    }
}
