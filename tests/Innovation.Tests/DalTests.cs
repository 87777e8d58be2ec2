/*
 * Runs every data-access class from DataAccessFactory through the same round trip. Each test
 * builds an entity with Filled, inserts it and copies the returned key back, reads it again with
 * AssertStored and checks paging with AssertPages. It then changes a field, updates and reads
 * again, follows the foreign-key lookups in both directions, deletes, and expects a null read. Any
 * parent row a test needs is inserted first by NewArticle, NewAuthor, NewInstitution or the
 * parent's own DAL, so every key in use comes from an insert made in the same test. Only the
 * transaction test opens its own SqlConnection, using SqlServerFixture.ConnectionString, and hands
 * its SqlTransaction to the DAL overloads that take one. The tests share the xUnit "database"
 * collection, so xUnit runs them one at a time, never in parallel with each other.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Innovation.Dal;
using Innovation.DALFactory;
using Innovation.Model;
using Xunit;

namespace Innovation.Tests
{
	/// <summary>
	/// The 18 DAL classes, each taken from DataAccessFactory and run against the SQL Server stand-in
	/// with the project's database script. Every test makes its own rows, so rows left by other
	/// tests do not matter.
	/// </summary>
	[Collection("database")]
	public class DalTests
	{
		/// <summary>
		/// Assert.Same checks reference identity, so a second call that built a fresh ArticleDal
		/// would fail even though both objects have the right type.
		/// </summary>
		[Fact]
		public void DataAccessFactoryCreatesTheConfiguredDalOnceAndCachesIt()
		{
			var dal = DataAccessFactory.Create_Article();
			Assert.IsType<ArticleDal>(dal);
			Assert.Same(dal, DataAccessFactory.Create_Article());
		}

		/// <summary>
		/// The key returned by each insert is written into the entity before any comparison,
		/// because AssertStored compares every property, the key included.
		/// </summary>
		[Fact]
		public void ArticleCollectSourceDalStoresPagesUpdatesListsItsArticlesAndDeletes()
		{
			var dal = DataAccessFactory.Create_ArticleCollectSource();
			var source = Filled(new ArticleCollectSource(), "来源");
			source.ACSId = dal.Create_ArticleCollectSourceInsert(source);
			AssertStored(source, dal.Get_ArticleCollectSource(source.ACSId));
			// The same method group is passed twice: the delegate types choose its one-argument
			// overload for byStart and its two-argument overload for byStartCount.
			AssertPages(source, dal.Get_ArticleCollectSourceAll, dal.Get_ArticleCollectSourcesByStart, dal.Get_ArticleCollectSourcesByStart, dal.Populate_ArticleCollectSource_FromDr);
			source.ACSName = "万方数据";
			// Update returns the number of rows changed, so 1 means exactly the row with this key
			// was matched and rewritten.
			Assert.Equal(1, dal.Create_ArticleCollectSourceUpdate(source));
			AssertStored(source, dal.Get_ArticleCollectSource(source.ACSId));
			// The article points at this source through ACSId, so the source's child list must
			// hold exactly that one article, compared field by field.
			Article article = NewArticle(source.ACSId);
			AssertStored(article, Assert.Single(dal.SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticle(source.ACSId)));
			// Delete also reports one row, and a later Get for the same key gives null instead of
			// throwing.
			Assert.Equal(1, dal.Create_ArticleCollectSourceDelete(source.ACSId));
			Assert.Null(dal.Get_ArticleCollectSource(source.ACSId));
		}

		[Fact]
		public void ArticleCollectSourceWritesInATransactionStayAfterCommitAndAreGoneAfterRollback()
		{
			var dal = DataAccessFactory.Create_ArticleCollectSource();
			// Kept and dropped get different tags, so every text column differs between them and a
			// read that returned the wrong row would fail AssertStored.
			var kept = Filled(new ArticleCollectSource(), "提交");
			var dropped = Filled(new ArticleCollectSource(), "回滚");
			// Inside the using blocks only the overloads that take the SqlTransaction are called;
			// the checks after the blocks use the overloads without one.
			using (var cnn = new SqlConnection(SqlServerFixture.ConnectionString))
			{
				cnn.Open();
				using (SqlTransaction tran = cnn.BeginTransaction())
				{
					kept.ACSId = dal.Create_ArticleCollectSourceInsert(tran, kept);
					// The URL is changed inside the committed transaction, so the final read
					// proves that the update survived the commit, not just the insert.
					kept.ACSUrl = "知网";
					Assert.Equal(1, dal.Create_ArticleCollectSourceUpdate(tran, kept));
					tran.Commit();
				}
				using (SqlTransaction tran = cnn.BeginTransaction())
				{
					dropped.ACSId = dal.Create_ArticleCollectSourceInsert(tran, dropped);
					// The delete of kept reports one row, which shows it ran; the rollback must
					// then undo both it and the insert of dropped.
					Assert.Equal(1, dal.Create_ArticleCollectSourceDelete(tran, kept.ACSId));
					tran.Rollback();
				}
			}
			// These reads run after the connection is disposed and must see the result of the
			// commit and the rollback: kept with its new URL, and no row under dropped's key.
			AssertStored(kept, dal.Get_ArticleCollectSource(kept.ACSId));
			Assert.Null(dal.Get_ArticleCollectSource(dropped.ACSId));
		}

		[Fact]
		public void AMissingKeyOrAParentWithoutChildrenGivesNull()
		{
			var dal = DataAccessFactory.Create_Article();
			// The tests never store a source under key -1, so looking a source up by that key
			// gives null.
			Assert.Null(dal.SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticleCollectSource(-1));
			// A newly inserted article has no AuthorArticle rows yet, and the child-list lookup
			// then gives null, not an empty list.
			Assert.Null(dal.SelectFKByFK_AuthorArticle_ArticleFROMAuthorArticle(NewArticle(0).ArticleId));
		}

		[Fact]
		public void ArticleDalStoresPagesUpdatesFindsItsSourceAndDeletes()
		{
			var dal = DataAccessFactory.Create_Article();
			var source = Filled(new ArticleCollectSource(), "文章来源");
			source.ACSId = DataAccessFactory.Create_ArticleCollectSource().Create_ArticleCollectSourceInsert(source);
			// Filled sets only text and double properties, so the integer source key, institution
			// and flag are set in the initializer; the source is the one inserted just above.
			var article = Filled(new Article { ACSId = source.ACSId, InstitutionId = 5, IsChinese = 1 }, "文章");
			article.ArticleId = dal.Create_ArticleInsert(article);
			AssertStored(article, dal.Get_Article(article.ArticleId));
			AssertPages(article, dal.Get_ArticleAll, dal.Get_ArticlesByStart, dal.Get_ArticlesByStart, dal.Populate_Article_FromDr);
			article.CArticleName = "知识网格中的语义检索";
			// IsChinese goes from 1 to 0, so the update is seen to write an integer column as well
			// as text.
			article.IsChinese = 0;
			Assert.Equal(1, dal.Create_ArticleUpdate(article));
			AssertStored(article, dal.Get_Article(article.ArticleId));
			// The source is found again from the article DAL by the key the article holds.
			AssertStored(source, dal.SelectFKByFK_ARTICLE_R_Source__ARTICLECFROMArticleCollectSource(source.ACSId));
			Assert.Equal(1, dal.Create_ArticleDelete(article.ArticleId));
			Assert.Null(dal.Get_Article(article.ArticleId));
		}

		[Fact]
		public void AuthorDalStoresPagesUpdatesListsItsArticleLinksAndDeletes()
		{
			var dal = DataAccessFactory.Create_Author();
			var author = Filled(new Author(), "作者");
			author.AuthorId = dal.Create_AuthorInsert(author);
			AssertStored(author, dal.Get_Author(author.AuthorId));
			AssertPages(author, dal.Get_AuthorAll, dal.Get_AuthorsByStart, dal.Get_AuthorsByStart, dal.Populate_Author_FromDr);
			author.AuthorName = "王小明";
			Assert.Equal(1, dal.Create_AuthorUpdate(author));
			AssertStored(author, dal.Get_Author(author.AuthorId));
			// The article exists only to give the link a real ArticleId; the link is inserted
			// through the AuthorArticle DAL and must then be the author's only child.
			var link = new AuthorArticle { ArticleId = NewArticle(0).ArticleId, AuthorId = author.AuthorId };
			link.AuthorArticleID = DataAccessFactory.Create_AuthorArticle().Create_AuthorArticleInsert(link);
			AssertStored(link, Assert.Single(dal.SelectFKByFK_AuthorArticle_AuthorFROMAuthorArticle(author.AuthorId)));
			Assert.Equal(1, dal.Create_AuthorDelete(author.AuthorId));
			Assert.Null(dal.Get_Author(author.AuthorId));
		}

		[Fact]
		public void AuthorArticleDalStoresPagesUpdatesFindsBothEndsAndDeletes()
		{
			var dal = DataAccessFactory.Create_AuthorArticle();
			Article article = NewArticle(0);
			Author author = NewAuthor("文作者");
			// Error is a plain integer that Filled leaves alone, so it is set to 1 here and to 2
			// below, and the update is checked on it.
			var link = new AuthorArticle { ArticleId = article.ArticleId, AuthorId = author.AuthorId, Error = 1 };
			link.AuthorArticleID = dal.Create_AuthorArticleInsert(link);
			AssertStored(link, dal.Get_AuthorArticle(link.AuthorArticleID));
			AssertPages(link, dal.Get_AuthorArticleAll, dal.Get_AuthorArticlesByStart, dal.Get_AuthorArticlesByStart, dal.Populate_AuthorArticle_FromDr);
			link.Error = 2;
			Assert.Equal(1, dal.Create_AuthorArticleUpdate(link));
			AssertStored(link, dal.Get_AuthorArticle(link.AuthorArticleID));
			// Both ends are looked up from the link's DAL, and then the link itself must be the
			// single child of the fresh article on the Article DAL's side.
			AssertStored(article, dal.SelectFKByFK_AuthorArticle_ArticleFROMArticle(article.ArticleId));
			AssertStored(author, dal.SelectFKByFK_AuthorArticle_AuthorFROMAuthor(author.AuthorId));
			AssertStored(link, Assert.Single(DataAccessFactory.Create_Article().SelectFKByFK_AuthorArticle_ArticleFROMAuthorArticle(article.ArticleId)));
			Assert.Equal(1, dal.Create_AuthorArticleDelete(link.AuthorArticleID));
			Assert.Null(dal.Get_AuthorArticle(link.AuthorArticleID));
		}

		[Fact]
		public void IMSArticleClassificationDalStoresPagesUpdatesFindsItsArticleAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSArticleClassification();
			Article article = NewArticle(0);
			// The article key and IMSSorted are integers set by hand; Filled gives the weight a
			// distinct fractional value, which the update below replaces with 0.75.
			var item = Filled(new IMSArticleClassification { ArticleId = article.ArticleId, IMSSorted = 3 }, "分类");
			item.IMSArticleClassificationID = dal.Create_IMSArticleClassificationInsert(item);
			AssertStored(item, dal.Get_IMSArticleClassification(item.IMSArticleClassificationID));
			AssertPages(item, dal.Get_IMSArticleClassificationAll, dal.Get_IMSArticleClassificationsByStart, dal.Get_IMSArticleClassificationsByStart, dal.Populate_IMSArticleClassification_FromDr);
			item.IMSKnowNodeName = "诺基亚N95";
			item.IMSArticleWeight = 0.75;
			Assert.Equal(1, dal.Create_IMSArticleClassificationUpdate(item));
			AssertStored(item, dal.Get_IMSArticleClassification(item.IMSArticleClassificationID));
			AssertStored(article, dal.SelectFKByFK_IMS_ArticleClassification_ArticleFROMArticle(article.ArticleId));
			// The article was made in this test, so the Article DAL's child list for it holds only
			// this classification.
			AssertStored(item, Assert.Single(DataAccessFactory.Create_Article().SelectFKByFK_IMS_ArticleClassification_ArticleFROMIMS_ArticleClassification(article.ArticleId)));
			Assert.Equal(1, dal.Create_IMSArticleClassificationDelete(item.IMSArticleClassificationID));
			Assert.Null(dal.Get_IMSArticleClassification(item.IMSArticleClassificationID));
		}

		[Fact]
		public void IMSArticleSimilarDalStoresPagesUpdatesFindsBothArticlesAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSArticleSimilar();
			// Two separate articles let the One and Two lookups be told apart; with a single
			// article, a lookup that used the wrong column would still pass.
			Article one = NewArticle(0), two = NewArticle(0);
			var item = Filled(new IMSArticleSimilar { IMSArticleOneId = one.ArticleId, IMSArticleTwoId = two.ArticleId }, "相似");
			item.IMSArticleSimilarID = dal.Create_IMSArticleSimilarInsert(item);
			AssertStored(item, dal.Get_IMSArticleSimilar(item.IMSArticleSimilarID));
			AssertPages(item, dal.Get_IMSArticleSimilarAll, dal.Get_IMSArticleSimilarsByStart, dal.Get_IMSArticleSimilarsByStart, dal.Populate_IMSArticleSimilar_FromDr);
			item.IMSArticleSimilarKeyword = "语义网";
			Assert.Equal(1, dal.Create_IMSArticleSimilarUpdate(item));
			AssertStored(item, dal.Get_IMSArticleSimilar(item.IMSArticleSimilarID));
			AssertStored(one, dal.SelectFKByFK_IMS_ArticleSimilar_ArticleOneFROMArticle(one.ArticleId));
			AssertStored(two, dal.SelectFKByFK_IMS_ArticleSimilar_ArticleTwoFROMArticle(two.ArticleId));
			var articles = DataAccessFactory.Create_Article();
			// From the Article DAL, the first article's One list and the second article's Two list
			// must each hold the similarity row exactly once.
			AssertStored(item, Assert.Single(articles.SelectFKByFK_IMS_ArticleSimilar_ArticleOneFROMIMS_ArticleSimilar(one.ArticleId)));
			AssertStored(item, Assert.Single(articles.SelectFKByFK_IMS_ArticleSimilar_ArticleTwoFROMIMS_ArticleSimilar(two.ArticleId)));
			Assert.Equal(1, dal.Create_IMSArticleSimilarDelete(item.IMSArticleSimilarID));
			Assert.Null(dal.Get_IMSArticleSimilar(item.IMSArticleSimilarID));
		}

		[Fact]
		public void IMSAuthorInstitutionDalStoresPagesUpdatesFindsBothEndsAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSAuthorInstitution();
			Author author = NewAuthor("任职者");
			IMSInstitution institution = NewInstitution("任职单位");
			// This link has no text or double fields to fill, so it is built directly;
			// IMSInstitutionDepartID is set to 4 and then 6 without any department row being made.
			var item = new IMSAuthorInstitution { IMSAuthorID = author.AuthorId, IMSInstitutionID = institution.IMSInstitutionID, IMSInstitutionDepartID = 4 };
			item.IMSAuthorInstitutionID = dal.Create_IMSAuthorInstitutionInsert(item);
			AssertStored(item, dal.Get_IMSAuthorInstitution(item.IMSAuthorInstitutionID));
			AssertPages(item, dal.Get_IMSAuthorInstitutionAll, dal.Get_IMSAuthorInstitutionsByStart, dal.Get_IMSAuthorInstitutionsByStart, dal.Populate_IMSAuthorInstitution_FromDr);
			item.IMSInstitutionDepartID = 6;
			Assert.Equal(1, dal.Create_IMSAuthorInstitutionUpdate(item));
			AssertStored(item, dal.Get_IMSAuthorInstitution(item.IMSAuthorInstitutionID));
			AssertStored(author, dal.SelectFKByFK_IMS_AuthorInstitution_AuthorFROMAuthor(author.AuthorId));
			AssertStored(institution, dal.SelectFKByFK_IMS_AuthorInstitution_IMS_InstitutionFROMIMS_Institution(institution.IMSInstitutionID));
			// The membership is found again from the Author DAL, as the only row under an author
			// made in this test.
			AssertStored(item, Assert.Single(DataAccessFactory.Create_Author().SelectFKByFK_IMS_AuthorInstitution_AuthorFROMIMS_AuthorInstitution(author.AuthorId)));
			Assert.Equal(1, dal.Create_IMSAuthorInstitutionDelete(item.IMSAuthorInstitutionID));
			Assert.Null(dal.Get_IMSAuthorInstitution(item.IMSAuthorInstitutionID));
		}

		[Fact]
		public void IMSAuthorKnowNodeDalStoresPagesUpdatesFindsItsAuthorAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSAuthorKnowNode();
			Author author = NewAuthor("专家");
			var item = Filled(new IMSAuthorKnowNode { IMSAuthorID = author.AuthorId }, "作者节点");
			item.IMSAuthorKnowNodeID = dal.Create_IMSAuthorKnowNodeInsert(item);
			AssertStored(item, dal.Get_IMSAuthorKnowNode(item.IMSAuthorKnowNodeID));
			AssertPages(item, dal.Get_IMSAuthorKnowNodeAll, dal.Get_IMSAuthorKnowNodesByStart, dal.Get_IMSAuthorKnowNodesByStart, dal.Populate_IMSAuthorKnowNode_FromDr);
			item.IMSKnowTreeName = "手机";
			// A text field and the double weight change together, so the update is checked on both
			// column types.
			item.IMSKnowNodeWeight = 2.5;
			Assert.Equal(1, dal.Create_IMSAuthorKnowNodeUpdate(item));
			AssertStored(item, dal.Get_IMSAuthorKnowNode(item.IMSAuthorKnowNodeID));
			AssertStored(author, dal.SelectFKByFK_IMS_AuthorKnowNode_AuthorFROMAuthor(author.AuthorId));
			AssertStored(item, Assert.Single(DataAccessFactory.Create_Author().SelectFKByFK_IMS_AuthorKnowNode_AuthorFROMIMS_AuthorKnowNode(author.AuthorId)));
			Assert.Equal(1, dal.Create_IMSAuthorKnowNodeDelete(item.IMSAuthorKnowNodeID));
			Assert.Null(dal.Get_IMSAuthorKnowNode(item.IMSAuthorKnowNodeID));
		}

		[Fact]
		public void IMSAuthorRelationDalStoresPagesUpdatesListsItsLinksAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSAuthorRelation();
			var relation = Filled(new IMSAuthorRelation(), "合作");
			relation.IMSAuthorRelationID = dal.Create_IMSAuthorRelationInsert(relation);
			AssertStored(relation, dal.Get_IMSAuthorRelation(relation.IMSAuthorRelationID));
			AssertPages(relation, dal.Get_IMSAuthorRelationAll, dal.Get_IMSAuthorRelationsByStart, dal.Get_IMSAuthorRelationsByStart, dal.Populate_IMSAuthorRelation_FromDr);
			relation.IMSAuthorRelationName = "师生";
			Assert.Equal(1, dal.Create_IMSAuthorRelationUpdate(relation));
			AssertStored(relation, dal.Get_IMSAuthorRelation(relation.IMSAuthorRelationID));
			// The link needs two fresh authors and this relation; it is inserted through the
			// IMSAuthorsLinked DAL and must then be the relation's single child.
			var link = Filled(new IMSAuthorsLinked { IMSAuthorOneId = NewAuthor("甲").AuthorId, IMSAuthorTwoId = NewAuthor("乙").AuthorId, IMSAuthorRelationID = relation.IMSAuthorRelationID }, "领域");
			link.IMSAuthorsLinkedID = DataAccessFactory.Create_IMSAuthorsLinked().Create_IMSAuthorsLinkedInsert(link);
			AssertStored(link, Assert.Single(dal.SelectFKByFK_IMS_AuthorsLinked_IMS_AuthorRelationFROMIMS_AuthorsLinked(relation.IMSAuthorRelationID)));
			Assert.Equal(1, dal.Create_IMSAuthorRelationDelete(relation.IMSAuthorRelationID));
			Assert.Null(dal.Get_IMSAuthorRelation(relation.IMSAuthorRelationID));
		}

		[Fact]
		public void IMSAuthorsLinkedDalStoresPagesUpdatesFindsBothAuthorsAndTheRelationAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSAuthorsLinked();
			// Distinct authors for One and Two let each lookup prove it follows its own column.
			Author one = NewAuthor("导师"), two = NewAuthor("学生");
			var relation = Filled(new IMSAuthorRelation(), "指导");
			relation.IMSAuthorRelationID = DataAccessFactory.Create_IMSAuthorRelation().Create_IMSAuthorRelationInsert(relation);
			var link = Filled(new IMSAuthorsLinked { IMSAuthorOneId = one.AuthorId, IMSAuthorTwoId = two.AuthorId, IMSAuthorRelationID = relation.IMSAuthorRelationID }, "作者关联");
			link.IMSAuthorsLinkedID = dal.Create_IMSAuthorsLinkedInsert(link);
			AssertStored(link, dal.Get_IMSAuthorsLinked(link.IMSAuthorsLinkedID));
			AssertPages(link, dal.Get_IMSAuthorsLinkedAll, dal.Get_IMSAuthorsLinkedsByStart, dal.Get_IMSAuthorsLinkedsByStart, dal.Populate_IMSAuthorsLinked_FromDr);
			link.IMSAuthorsDomain = "数据挖掘";
			link.IMSAuthorsLinkedWeight = 0.5;
			Assert.Equal(1, dal.Create_IMSAuthorsLinkedUpdate(link));
			AssertStored(link, dal.Get_IMSAuthorsLinked(link.IMSAuthorsLinkedID));
			AssertStored(one, dal.SelectFKByFK_IMS_AuthorsLinked_AuthorOneFROMAuthor(one.AuthorId));
			AssertStored(two, dal.SelectFKByFK_IMS_AuthorsLinked_AuthorTwoFROMAuthor(two.AuthorId));
			AssertStored(relation, dal.SelectFKByFK_IMS_AuthorsLinked_IMS_AuthorRelationFROMIMS_AuthorRelation(relation.IMSAuthorRelationID));
			var authors = DataAccessFactory.Create_Author();
			// From the Author DAL, the first author's One list and the second author's Two list
			// must each hold only this link.
			AssertStored(link, Assert.Single(authors.SelectFKByFK_IMS_AuthorsLinked_AuthorOneFROMIMS_AuthorsLinked(one.AuthorId)));
			AssertStored(link, Assert.Single(authors.SelectFKByFK_IMS_AuthorsLinked_AuthorTwoFROMIMS_AuthorsLinked(two.AuthorId)));
			Assert.Equal(1, dal.Create_IMSAuthorsLinkedDelete(link.IMSAuthorsLinkedID));
			Assert.Null(dal.Get_IMSAuthorsLinked(link.IMSAuthorsLinkedID));
		}

		[Fact]
		public void IMSInstitutionDalStoresPagesUpdatesListsItsAuthorsAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSInstitution();
			var institution = Filled(new IMSInstitution(), "机构");
			institution.IMSInstitutionID = dal.Create_IMSInstitutionInsert(institution);
			AssertStored(institution, dal.Get_IMSInstitution(institution.IMSInstitutionID));
			AssertPages(institution, dal.Get_IMSInstitutionAll, dal.Get_IMSInstitutionsByStart, dal.Get_IMSInstitutionsByStart, dal.Populate_IMSInstitution_FromDr);
			institution.IMSInstitutionName = "清华大学";
			Assert.Equal(1, dal.Create_IMSInstitutionUpdate(institution));
			AssertStored(institution, dal.Get_IMSInstitution(institution.IMSInstitutionID));
			// Only the author and institution keys are set, so every other field keeps the value a
			// new IMSAuthorInstitution has, and AssertStored expects those same values back.
			var member = new IMSAuthorInstitution { IMSAuthorID = NewAuthor("教员").AuthorId, IMSInstitutionID = institution.IMSInstitutionID };
			member.IMSAuthorInstitutionID = DataAccessFactory.Create_IMSAuthorInstitution().Create_IMSAuthorInstitutionInsert(member);
			AssertStored(member, Assert.Single(dal.SelectFKByFK_IMS_AuthorInstitution_IMS_InstitutionFROMIMS_AuthorInstitution(institution.IMSInstitutionID)));
			Assert.Equal(1, dal.Create_IMSInstitutionDelete(institution.IMSInstitutionID));
			Assert.Null(dal.Get_IMSInstitution(institution.IMSInstitutionID));
		}

		[Fact]
		public void IMSInstitutionDepartDalStoresPagesUpdatesFindsItsInstitutionAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSInstitutionDepart();
			IMSInstitution institution = NewInstitution("有院系的机构");
			// Filled fills the department's text fields, InstitutionDepartName among them, which
			// the update below then replaces.
			var depart = Filled(new IMSInstitutionDepart { IMSInstitutionID = institution.IMSInstitutionID }, "院系");
			depart.IMSInstitutionDepartID = dal.Create_IMSInstitutionDepartInsert(depart);
			AssertStored(depart, dal.Get_IMSInstitutionDepart(depart.IMSInstitutionDepartID));
			AssertPages(depart, dal.Get_IMSInstitutionDepartAll, dal.Get_IMSInstitutionDepartsByStart, dal.Get_IMSInstitutionDepartsByStart, dal.Populate_IMSInstitutionDepart_FromDr);
			depart.InstitutionDepartName = "计算机系";
			Assert.Equal(1, dal.Create_IMSInstitutionDepartUpdate(depart));
			AssertStored(depart, dal.Get_IMSInstitutionDepart(depart.IMSInstitutionDepartID));
			AssertStored(institution, dal.SelectFKByFK_IMS_InstitutionDepart_IMS_InstitutionFROMIMS_Institution(institution.IMSInstitutionID));
			AssertStored(depart, Assert.Single(DataAccessFactory.Create_IMSInstitution().SelectFKByFK_IMS_InstitutionDepart_IMS_InstitutionFROMIMS_InstitutionDepart(institution.IMSInstitutionID)));
			Assert.Equal(1, dal.Create_IMSInstitutionDepartDelete(depart.IMSInstitutionDepartID));
			Assert.Null(dal.Get_IMSInstitutionDepart(depart.IMSInstitutionDepartID));
		}

		[Fact]
		public void IMSInstitutionKnowNodeDalStoresPagesUpdatesFindsItsInstitutionAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSInstitutionKnowNode();
			IMSInstitution institution = NewInstitution("有节点的机构");
			var node = Filled(new IMSInstitutionKnowNode { IMSInstitutionId = institution.IMSInstitutionID }, "机构节点");
			node.IMSInstitutionKnowNodeID = dal.Create_IMSInstitutionKnowNodeInsert(node);
			AssertStored(node, dal.Get_IMSInstitutionKnowNode(node.IMSInstitutionKnowNodeID));
			AssertPages(node, dal.Get_IMSInstitutionKnowNodeAll, dal.Get_IMSInstitutionKnowNodesByStart, dal.Get_IMSInstitutionKnowNodesByStart, dal.Populate_IMSInstitutionKnowNode_FromDr);
			node.IMSKnowNodeName = "拍照";
			Assert.Equal(1, dal.Create_IMSInstitutionKnowNodeUpdate(node));
			AssertStored(node, dal.Get_IMSInstitutionKnowNode(node.IMSInstitutionKnowNodeID));
			AssertStored(institution, dal.SelectFKByFK_IMS_InstitutionKnowNode_IMS_InstitutionFROMIMS_Institution(institution.IMSInstitutionID));
			// The node is the single child of an institution made in this test, so Assert.Single
			// also catches a lookup that returned rows of other institutions.
			AssertStored(node, Assert.Single(DataAccessFactory.Create_IMSInstitution().SelectFKByFK_IMS_InstitutionKnowNode_IMS_InstitutionFROMIMS_InstitutionKnowNode(institution.IMSInstitutionID)));
			Assert.Equal(1, dal.Create_IMSInstitutionKnowNodeDelete(node.IMSInstitutionKnowNodeID));
			Assert.Null(dal.Get_IMSInstitutionKnowNode(node.IMSInstitutionKnowNodeID));
		}

		[Fact]
		public void IMSInstitutionRelationDalStoresPagesUpdatesListsItsLinksAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSInstitutionRelation();
			var relation = Filled(new IMSInstitutionRelation(), "隶属");
			relation.IMSInstitutionRelationID = dal.Create_IMSInstitutionRelationInsert(relation);
			AssertStored(relation, dal.Get_IMSInstitutionRelation(relation.IMSInstitutionRelationID));
			AssertPages(relation, dal.Get_IMSInstitutionRelationAll, dal.Get_IMSInstitutionRelationsByStart, dal.Get_IMSInstitutionRelationsByStart, dal.Populate_IMSInstitutionRelation_FromDr);
			relation.IMSInstitutionRelationName = "共建";
			Assert.Equal(1, dal.Create_IMSInstitutionRelationUpdate(relation));
			AssertStored(relation, dal.Get_IMSInstitutionRelation(relation.IMSInstitutionRelationID));
			// The relation key goes into IMSOrganizationRelationID, and that is the column the
			// relation's child lookup must match.
			var link = Filled(new IMSInstitutionsLinked { IMSInstitutionOneID = NewInstitution("甲方").IMSInstitutionID, IMSInstitutionTwoID = NewInstitution("乙方").IMSInstitutionID, IMSOrganizationRelationID = relation.IMSInstitutionRelationID }, "领域");
			link.IMSInstitutionsLinkedID = DataAccessFactory.Create_IMSInstitutionsLinked().Create_IMSInstitutionsLinkedInsert(link);
			AssertStored(link, Assert.Single(dal.SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelationFROMIMS_InstitutionsLinked(relation.IMSInstitutionRelationID)));
			Assert.Equal(1, dal.Create_IMSInstitutionRelationDelete(relation.IMSInstitutionRelationID));
			Assert.Null(dal.Get_IMSInstitutionRelation(relation.IMSInstitutionRelationID));
		}

		[Fact]
		public void IMSInstitutionsLinkedDalStoresPagesUpdatesFindsBothInstitutionsAndTheRelationAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSInstitutionsLinked();
			IMSInstitution one = NewInstitution("总部"), two = NewInstitution("分部");
			var relation = Filled(new IMSInstitutionRelation(), "下属");
			relation.IMSInstitutionRelationID = DataAccessFactory.Create_IMSInstitutionRelation().Create_IMSInstitutionRelationInsert(relation);
			// Two institutions and a new relation give each of the three lookups below a distinct
			// key to follow.
			var link = Filled(new IMSInstitutionsLinked { IMSInstitutionOneID = one.IMSInstitutionID, IMSInstitutionTwoID = two.IMSInstitutionID, IMSOrganizationRelationID = relation.IMSInstitutionRelationID }, "机构关联");
			link.IMSInstitutionsLinkedID = dal.Create_IMSInstitutionsLinkedInsert(link);
			AssertStored(link, dal.Get_IMSInstitutionsLinked(link.IMSInstitutionsLinkedID));
			AssertPages(link, dal.Get_IMSInstitutionsLinkedAll, dal.Get_IMSInstitutionsLinkedsByStart, dal.Get_IMSInstitutionsLinkedsByStart, dal.Populate_IMSInstitutionsLinked_FromDr);
			link.IMSOrganizationsDomain = "移动通信";
			// Domain text and the double weight change together, so both column types are checked
			// by the update.
			link.IMSOrganizationsLinkedWeight = 1.5;
			Assert.Equal(1, dal.Create_IMSInstitutionsLinkedUpdate(link));
			AssertStored(link, dal.Get_IMSInstitutionsLinked(link.IMSInstitutionsLinkedID));
			AssertStored(one, dal.SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionOneFROMIMS_Institution(one.IMSInstitutionID));
			AssertStored(two, dal.SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwoFROMIMS_Institution(two.IMSInstitutionID));
			AssertStored(relation, dal.SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelationFROMIMS_InstitutionRelation(relation.IMSInstitutionRelationID));
			var institutions = DataAccessFactory.Create_IMSInstitution();
			AssertStored(link, Assert.Single(institutions.SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionOneFROMIMS_InstitutionsLinked(one.IMSInstitutionID)));
			AssertStored(link, Assert.Single(institutions.SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwoFROMIMS_InstitutionsLinked(two.IMSInstitutionID)));
			Assert.Equal(1, dal.Create_IMSInstitutionsLinkedDelete(link.IMSInstitutionsLinkedID));
			Assert.Null(dal.Get_IMSInstitutionsLinked(link.IMSInstitutionsLinkedID));
		}

		[Fact]
		public void IMSLibrayClassificationDalStoresPagesUpdatesAndDeletes()
		{
			var dal = DataAccessFactory.Create_IMSLibrayClassification();
			// IMSLibrayClassificationParent is a plain integer, set to 8 and then 9 to check the
			// update; this DAL has no foreign-key lookups to follow.
			var item = Filled(new IMSLibrayClassification { IMSLibrayClassificationParent = 8 }, "图书分类");
			item.IMSLibrayClassificationID = dal.Create_IMSLibrayClassificationInsert(item);
			AssertStored(item, dal.Get_IMSLibrayClassification(item.IMSLibrayClassificationID));
			AssertPages(item, dal.Get_IMSLibrayClassificationAll, dal.Get_IMSLibrayClassificationsByStart, dal.Get_IMSLibrayClassificationsByStart, dal.Populate_IMSLibrayClassification_FromDr);
			item.IMSLibrayClassificationName = "自动化技术、计算机技术";
			item.IMSLibrayClassificationParent = 9;
			Assert.Equal(1, dal.Create_IMSLibrayClassificationUpdate(item));
			AssertStored(item, dal.Get_IMSLibrayClassification(item.IMSLibrayClassificationID));
			Assert.Equal(1, dal.Create_IMSLibrayClassificationDelete(item.IMSLibrayClassificationID));
			Assert.Null(dal.Get_IMSLibrayClassification(item.IMSLibrayClassificationID));
		}

		[Fact]
		public void ReferenceArticleDalStoresPagesUpdatesFindsItsArticleAndTypeAndDeletes()
		{
			var dal = DataAccessFactory.Create_ReferenceArticle();
			Article article = NewArticle(0);
			var type = Filled(new ReferenceArticleType(), "专著");
			// The reference type is inserted through its own DAL first, so the reference can point
			// at both it and a fresh article.
			type.RATId = DataAccessFactory.Create_ReferenceArticleType().Create_ReferenceArticleTypeInsert(type);
			var reference = Filled(new ReferenceArticle { ArticleId = article.ArticleId, RATId = type.RATId }, "参考");
			reference.ReferenceArticleId = dal.Create_ReferenceArticleInsert(reference);
			AssertStored(reference, dal.Get_ReferenceArticle(reference.ReferenceArticleId));
			AssertPages(reference, dal.Get_ReferenceArticleAll, dal.Get_ReferenceArticlesByStart, dal.Get_ReferenceArticlesByStart, dal.Populate_ReferenceArticle_FromDr);
			reference.RAAuthor = "李四";
			Assert.Equal(1, dal.Create_ReferenceArticleUpdate(reference));
			AssertStored(reference, dal.Get_ReferenceArticle(reference.ReferenceArticleId));
			AssertStored(article, dal.SelectFKByFK_FeferenceArticle_R_ArticleFROMArticle(article.ArticleId));
			AssertStored(type, dal.SelectFKByFK_ReferenceArticle_R_ReferenceArticleTypeFROMReferenceArticleType(type.RATId));
			AssertStored(reference, Assert.Single(DataAccessFactory.Create_Article().SelectFKByFK_FeferenceArticle_R_ArticleFROMReferenceArticle(article.ArticleId)));
			Assert.Equal(1, dal.Create_ReferenceArticleDelete(reference.ReferenceArticleId));
			Assert.Null(dal.Get_ReferenceArticle(reference.ReferenceArticleId));
		}

		[Fact]
		public void ReferenceArticleTypeDalStoresPagesUpdatesListsItsReferencesAndDeletes()
		{
			var dal = DataAccessFactory.Create_ReferenceArticleType();
			var type = Filled(new ReferenceArticleType(), "期刊");
			type.RATId = dal.Create_ReferenceArticleTypeInsert(type);
			AssertStored(type, dal.Get_ReferenceArticleType(type.RATId));
			AssertPages(type, dal.Get_ReferenceArticleTypeAll, dal.Get_ReferenceArticleTypesByStart, dal.Get_ReferenceArticleTypesByStart, dal.Populate_ReferenceArticleType_FromDr);
			type.RATName = "学位论文";
			Assert.Equal(1, dal.Create_ReferenceArticleTypeUpdate(type));
			AssertStored(type, dal.Get_ReferenceArticleType(type.RATId));
			// The reference is inserted through the ReferenceArticle DAL and must then be the
			// type's only child, since the type was made in this test.
			var reference = Filled(new ReferenceArticle { ArticleId = NewArticle(0).ArticleId, RATId = type.RATId }, "引文");
			reference.ReferenceArticleId = DataAccessFactory.Create_ReferenceArticle().Create_ReferenceArticleInsert(reference);
			AssertStored(reference, Assert.Single(dal.SelectFKByFK_ReferenceArticle_R_ReferenceArticleTypeFROMReferenceArticle(type.RATId)));
			Assert.Equal(1, dal.Create_ReferenceArticleTypeDelete(type.RATId));
			Assert.Null(dal.Get_ReferenceArticleType(type.RATId));
		}

		// ---- helpers ----

		/// <summary>
		/// Gives every text property a distinct Chinese value and every double a distinct value, so
		/// that a column mixed up on the way in or out shows.
		/// </summary>
		static T Filled<T>(T entity, string tag)
		{
			// i counts every property, not only the filled ones, so with tag 论文 a string in fourth
			// place gets 论文之4 and a double in fifth place gets 5.25; no two filled properties of
			// one entity share a value.
			int i = 0;
			foreach (var p in typeof(T).GetProperties())
			{
				i++;
				// Integer and other properties are left untouched, which is why callers set keys
				// and flags in their initializers; adding 0.25 keeps each double exactly
				// representable, so equality after a round trip holds.
				if (p.PropertyType == typeof(string))
					p.SetValue(entity, tag + "之" + i);
				else if (p.PropertyType == typeof(double))
					p.SetValue(entity, i + 0.25);
			}
			return entity;
		}

		/// <summary>
		/// Every property read back equals the one stored.
		/// </summary>
		static void AssertStored<T>(T expected, T actual)
		{
			// NotNull comes first so that a missing row fails here with a clear message, not with
			// an exception thrown by reflection in GetValue.
			Assert.NotNull(actual);
			// Pairing each value with its property name makes a failed Equal report which property
			// differed; every public property is compared, so the key must already be copied into
			// expected.
			foreach (var p in typeof(T).GetProperties())
				Assert.Equal((p.Name, p.GetValue(expected)), (p.Name, p.GetValue(actual)));
		}

		/// <summary>
		/// ByStart(0) gives as many rows as All; skipping all but one row, with or without a count,
		/// leaves only the newest row, which is the one just stored; a count caps the rows.
		/// </summary>
		static void AssertPages<T>(T newest, Func<DataSet> all, Func<int, DataSet> byStart, Func<int, int, DataSet> byStartCount, Func<DataRow, T> populate)
		{
			// n counts the whole table and is at least 1, because the caller has just inserted
			// newest; with n = 7, ByStart(0) must also give 7 rows.
			int n = all().Tables[0].Rows.Count;
			Assert.Equal(n, byStart(0).Tables[0].Rows.Count);
			// Skipping n - 1 rows leaves exactly one, for example start 6 of 7. It must be newest,
			// so the DAL has to return rows in an order that puts the latest insert last, and no
			// other test in the collection may insert between these calls.
			AssertStored(newest, populate(Assert.Single(byStart(n - 1).Tables[0].Rows.Cast<DataRow>())));
			// With a count of 5 the same start still gives a single row, because only one row
			// remains after skipping n - 1.
			AssertStored(newest, populate(Assert.Single(byStartCount(n - 1, 5).Tables[0].Rows.Cast<DataRow>())));
			// Math.Min covers a table with a single row, where a count of 2 can give only 1.
			Assert.Equal(Math.Min(n, 2), byStartCount(0, 2).Tables[0].Rows.Count);
		}

		static Article NewArticle(int acsId)
		{
			// The caller passes 0 as acsId when the article is only a parent for another row;
			// InstitutionId and IsChinese are fixed integers that Filled does not set.
			var article = Filled(new Article { ACSId = acsId, InstitutionId = 2, IsChinese = 1 }, "论文");
			article.ArticleId = DataAccessFactory.Create_Article().Create_ArticleInsert(article);
			return article;
		}

		static Author NewAuthor(string tag)
		{
			var author = Filled(new Author(), tag);
			// Like the other two helpers, it returns the entity with its new key already set,
			// ready for AssertStored against later lookups.
			author.AuthorId = DataAccessFactory.Create_Author().Create_AuthorInsert(author);
			return author;
		}

		static IMSInstitution NewInstitution(string tag)
		{
			var institution = Filled(new IMSInstitution(), tag);
			institution.IMSInstitutionID = DataAccessFactory.Create_IMSInstitution().Create_IMSInstitutionInsert(institution);
			return institution;
		}
	}
}
