-- Innovation 数据库脚本（SQL Server）：数据表与数据访问层调用的存储过程
CREATE TABLE ArticleCollectSource (
    ACSId int IDENTITY(1,1) PRIMARY KEY,
    ACSName nvarchar(200),
    ACSUrl nvarchar(500)
)
GO
CREATE TABLE Article (
    ArticleId int IDENTITY(1,1) PRIMARY KEY,
    CArticleName nvarchar(500),
    EArticleName nvarchar(500),
    ArticleUrl nvarchar(500),
    ACSId int NOT NULL DEFAULT 0,
    JournalCName nvarchar(200),
    JournalEName nvarchar(200),
    Volume nvarchar(50),
    CKeyWord nvarchar(500),
    EKeyWord nvarchar(500),
    CAbstract nvarchar(4000),
    EAbstract nvarchar(4000),
    Fund nvarchar(500),
    DOI nvarchar(200),
    ClassifyNum nvarchar(200),
    jibiaoKeyWord nvarchar(500),
    jibiaoClassifyNum nvarchar(200),
    AuthorString nvarchar(500),
    WorkPlaceString nvarchar(500),
    FirstAuthor nvarchar(200),
    InstitutionId int NOT NULL DEFAULT 0,
    EAuthorString nvarchar(500),
    EWorkPlaceString nvarchar(500),
    isChinese smallint NOT NULL DEFAULT 0
)
GO
CREATE TABLE Author (
    AuthorId int IDENTITY(1,1) PRIMARY KEY,
    AuthorName nvarchar(200),
    Alias nvarchar(200),
    AuthorWorkPlace nvarchar(500),
    IMS_AuthorPost nvarchar(200),
    IMS_AuthorPosition nvarchar(200),
    IMS_AuthorAdress nvarchar(500),
    IMS_AuthorTel nvarchar(50),
    IMS_AuthorFac nvarchar(50),
    IMS_AuthorEmail nvarchar(200),
    IMS_AuthorPhoto nvarchar(500),
    IMS_AuthorBlog nvarchar(500),
    IMS_AuthorResearchField nvarchar(500),
    IMS_AuthorResume nvarchar(4000)
)
GO
CREATE TABLE AuthorArticle (
    AuthorArticleID int IDENTITY(1,1) PRIMARY KEY,
    ArticleId int NOT NULL DEFAULT 0,
    AuthorId int NOT NULL DEFAULT 0,
    error smallint NOT NULL DEFAULT 0
)
GO
CREATE TABLE IMS_ArticleClassification (
    IMS_ArticleClassificationID int IDENTITY(1,1) PRIMARY KEY,
    ArticleId int NOT NULL DEFAULT 0,
    IMS_KnowTreeName nvarchar(200),
    IMS_KnowNodeSerial nvarchar(50),
    IMS_KnowNodeName nvarchar(200),
    IMS_Sorted int NOT NULL DEFAULT 0,
    IMS_ArticleWeight float NOT NULL DEFAULT 0
)
GO
CREATE TABLE IMS_ArticleSimilar (
    IMS_ArticleSimilarID int IDENTITY(1,1) PRIMARY KEY,
    IMS_ArticleOneId int NOT NULL DEFAULT 0,
    IMS_ArticleTwoId int NOT NULL DEFAULT 0,
    IMS_ArticleSimilarWeighing float NOT NULL DEFAULT 0,
    IMS_ArticleSimilarKeyword nvarchar(500)
)
GO
CREATE TABLE IMS_Institution (
    IMS_InstitutionID int IDENTITY(1,1) PRIMARY KEY,
    IMS_InstitutionName nvarchar(200),
    IMS_InstitutionType nvarchar(50),
    IMS_InstitutionAdr nvarchar(500),
    IMS_InstitutionPost nvarchar(50),
    IMS_InstitutionTel nvarchar(50)
)
GO
CREATE TABLE IMS_InstitutionDepart (
    IMS_InstitutionDepartID int IDENTITY(1,1) PRIMARY KEY,
    IMS_InstitutionID int NOT NULL DEFAULT 0,
    InstitutionDepartName nvarchar(200)
)
GO
CREATE TABLE IMS_AuthorInstitution (
    IMS_AuthorInstitutionID int IDENTITY(1,1) PRIMARY KEY,
    IMS_AuthorID int NOT NULL DEFAULT 0,
    IMS_InstitutionID int NOT NULL DEFAULT 0,
    IMS_InstitutionDepartID int NOT NULL DEFAULT 0
)
GO
CREATE TABLE IMS_AuthorKnowNode (
    IMS_AuthorKnowNodeID int IDENTITY(1,1) PRIMARY KEY,
    IMS_AuthorID int NOT NULL DEFAULT 0,
    IMS_KnowTreeName nvarchar(200),
    IMS_KnowNodeSerial nvarchar(50),
    IMS_KnowNodeName nvarchar(200),
    IMS_KnowNodeWeight float NOT NULL DEFAULT 0
)
GO
CREATE TABLE IMS_AuthorRelation (
    IMS_AuthorRelationID int IDENTITY(1,1) PRIMARY KEY,
    IMS_AuthorRelationName nvarchar(200)
)
GO
CREATE TABLE IMS_AuthorsLinked (
    IMS_AuthorsLinkedID int IDENTITY(1,1) PRIMARY KEY,
    IMS_AuthorOneId int NOT NULL DEFAULT 0,
    IMS_AuthorTwoId int NOT NULL DEFAULT 0,
    IMS_AuthorRelationID int NOT NULL DEFAULT 0,
    IMS_AuthorsLinkedWeight float NOT NULL DEFAULT 0,
    IMS_AuthorsDomain nvarchar(200)
)
GO
CREATE TABLE IMS_InstitutionKnowNode (
    IMS_InstitutionKnowNodeID int IDENTITY(1,1) PRIMARY KEY,
    IMS_InstitutionId int NOT NULL DEFAULT 0,
    IMS_KnowTreeName nvarchar(200),
    IMS_KnowNodeSerial nvarchar(50),
    IMS_KnowNodeName nvarchar(200),
    IMS_KnowNodeWeight float NOT NULL DEFAULT 0
)
GO
CREATE TABLE IMS_InstitutionRelation (
    IMS_InstitutionRelationID int IDENTITY(1,1) PRIMARY KEY,
    IMS_InstitutionRelationName nvarchar(200)
)
GO
CREATE TABLE IMS_InstitutionsLinked (
    IMS_InstitutionsLinkedID int IDENTITY(1,1) PRIMARY KEY,
    IMS_InstitutionOneID int NOT NULL DEFAULT 0,
    IMS_InstitutionTwoID int NOT NULL DEFAULT 0,
    IMS_OrganizationRelationID int NOT NULL DEFAULT 0,
    IMS_OrganizationsLinkedWeight float NOT NULL DEFAULT 0,
    IMS_OrganizationsDomain nvarchar(200)
)
GO
CREATE TABLE IMS_LibrayClassification (
    IMS_LibrayClassificationID int IDENTITY(1,1) PRIMARY KEY,
    IMS_LibrayClassificationCode nvarchar(50),
    IMS_LibrayClassificationName nvarchar(200),
    IMS_LibrayClassificationParent int NOT NULL DEFAULT 0
)
GO
CREATE TABLE ReferenceArticleType (
    RATId int IDENTITY(1,1) PRIMARY KEY,
    RATName nvarchar(200)
)
GO
CREATE TABLE ReferenceArticle (
    ReferenceArticleId int IDENTITY(1,1) PRIMARY KEY,
    ArticleId int NOT NULL DEFAULT 0,
    RATId int NOT NULL DEFAULT 0,
    RAName nvarchar(500),
    RAUrl nvarchar(500),
    RAAuthor nvarchar(500),
    RAOther nvarchar(500)
)
GO
CREATE TABLE fileInfos (
    fileId int IDENTITY(1,1) PRIMARY KEY,
    fileTitle nvarchar(500),
    fileFrom nvarchar(500),
    fileDate nvarchar(50),
    fileUrl nvarchar(500),
    fileExt nvarchar(50),
    fileType nvarchar(50),
    fileIndexed nvarchar(50)
)
GO
CREATE TABLE fileUp (
    fileUrl nvarchar(500)
)
GO
CREATE TABLE filtWords (
    filtId int IDENTITY(1,1) PRIMARY KEY,
    word nvarchar(50)
)
GO
CREATE PROCEDURE CreateUpdateDelete_ArticleCollectSource @DataAction int, @ACSId int = NULL, @ACSName nvarchar(200) = NULL, @ACSUrl nvarchar(500) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO ArticleCollectSource (ACSName, ACSUrl) VALUES (@ACSName, @ACSUrl);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE ArticleCollectSource SET ACSName = @ACSName, ACSUrl = @ACSUrl WHERE ACSId = @ACSId;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM ArticleCollectSource WHERE ACSId = @ACSId;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_Article @DataAction int, @ArticleId int = NULL, @CArticleName nvarchar(500) = NULL, @EArticleName nvarchar(500) = NULL, @ArticleUrl nvarchar(500) = NULL, @ACSId int = NULL, @JournalCName nvarchar(200) = NULL, @JournalEName nvarchar(200) = NULL, @Volume nvarchar(50) = NULL, @CKeyWord nvarchar(500) = NULL, @EKeyWord nvarchar(500) = NULL, @CAbstract nvarchar(4000) = NULL, @EAbstract nvarchar(4000) = NULL, @Fund nvarchar(500) = NULL, @DOI nvarchar(200) = NULL, @ClassifyNum nvarchar(200) = NULL, @jibiaoKeyWord nvarchar(500) = NULL, @jibiaoClassifyNum nvarchar(200) = NULL, @AuthorString nvarchar(500) = NULL, @WorkPlaceString nvarchar(500) = NULL, @FirstAuthor nvarchar(200) = NULL, @InstitutionId int = NULL, @EAuthorString nvarchar(500) = NULL, @EWorkPlaceString nvarchar(500) = NULL, @isChinese smallint = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO Article (CArticleName, EArticleName, ArticleUrl, ACSId, JournalCName, JournalEName, Volume, CKeyWord, EKeyWord, CAbstract, EAbstract, Fund, DOI, ClassifyNum, jibiaoKeyWord, jibiaoClassifyNum, AuthorString, WorkPlaceString, FirstAuthor, InstitutionId, EAuthorString, EWorkPlaceString, isChinese) VALUES (@CArticleName, @EArticleName, @ArticleUrl, @ACSId, @JournalCName, @JournalEName, @Volume, @CKeyWord, @EKeyWord, @CAbstract, @EAbstract, @Fund, @DOI, @ClassifyNum, @jibiaoKeyWord, @jibiaoClassifyNum, @AuthorString, @WorkPlaceString, @FirstAuthor, @InstitutionId, @EAuthorString, @EWorkPlaceString, @isChinese);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE Article SET CArticleName = @CArticleName, EArticleName = @EArticleName, ArticleUrl = @ArticleUrl, ACSId = @ACSId, JournalCName = @JournalCName, JournalEName = @JournalEName, Volume = @Volume, CKeyWord = @CKeyWord, EKeyWord = @EKeyWord, CAbstract = @CAbstract, EAbstract = @EAbstract, Fund = @Fund, DOI = @DOI, ClassifyNum = @ClassifyNum, jibiaoKeyWord = @jibiaoKeyWord, jibiaoClassifyNum = @jibiaoClassifyNum, AuthorString = @AuthorString, WorkPlaceString = @WorkPlaceString, FirstAuthor = @FirstAuthor, InstitutionId = @InstitutionId, EAuthorString = @EAuthorString, EWorkPlaceString = @EWorkPlaceString, isChinese = @isChinese WHERE ArticleId = @ArticleId;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM Article WHERE ArticleId = @ArticleId;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_Author @DataAction int, @AuthorId int = NULL, @AuthorName nvarchar(200) = NULL, @Alias nvarchar(200) = NULL, @AuthorWorkPlace nvarchar(500) = NULL, @IMS_AuthorPost nvarchar(200) = NULL, @IMS_AuthorPosition nvarchar(200) = NULL, @IMS_AuthorAdress nvarchar(500) = NULL, @IMS_AuthorTel nvarchar(50) = NULL, @IMS_AuthorFac nvarchar(50) = NULL, @IMS_AuthorEmail nvarchar(200) = NULL, @IMS_AuthorPhoto nvarchar(500) = NULL, @IMS_AuthorBlog nvarchar(500) = NULL, @IMS_AuthorResearchField nvarchar(500) = NULL, @IMS_AuthorResume nvarchar(4000) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO Author (AuthorName, Alias, AuthorWorkPlace, IMS_AuthorPost, IMS_AuthorPosition, IMS_AuthorAdress, IMS_AuthorTel, IMS_AuthorFac, IMS_AuthorEmail, IMS_AuthorPhoto, IMS_AuthorBlog, IMS_AuthorResearchField, IMS_AuthorResume) VALUES (@AuthorName, @Alias, @AuthorWorkPlace, @IMS_AuthorPost, @IMS_AuthorPosition, @IMS_AuthorAdress, @IMS_AuthorTel, @IMS_AuthorFac, @IMS_AuthorEmail, @IMS_AuthorPhoto, @IMS_AuthorBlog, @IMS_AuthorResearchField, @IMS_AuthorResume);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE Author SET AuthorName = @AuthorName, Alias = @Alias, AuthorWorkPlace = @AuthorWorkPlace, IMS_AuthorPost = @IMS_AuthorPost, IMS_AuthorPosition = @IMS_AuthorPosition, IMS_AuthorAdress = @IMS_AuthorAdress, IMS_AuthorTel = @IMS_AuthorTel, IMS_AuthorFac = @IMS_AuthorFac, IMS_AuthorEmail = @IMS_AuthorEmail, IMS_AuthorPhoto = @IMS_AuthorPhoto, IMS_AuthorBlog = @IMS_AuthorBlog, IMS_AuthorResearchField = @IMS_AuthorResearchField, IMS_AuthorResume = @IMS_AuthorResume WHERE AuthorId = @AuthorId;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM Author WHERE AuthorId = @AuthorId;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_AuthorArticle @DataAction int, @AuthorArticleID int = NULL, @ArticleId int = NULL, @AuthorId int = NULL, @error smallint = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO AuthorArticle (ArticleId, AuthorId, error) VALUES (@ArticleId, @AuthorId, @error);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE AuthorArticle SET ArticleId = @ArticleId, AuthorId = @AuthorId, error = @error WHERE AuthorArticleID = @AuthorArticleID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM AuthorArticle WHERE AuthorArticleID = @AuthorArticleID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_ArticleClassification @DataAction int, @IMS_ArticleClassificationID int = NULL, @ArticleId int = NULL, @IMS_KnowTreeName nvarchar(200) = NULL, @IMS_KnowNodeSerial nvarchar(50) = NULL, @IMS_KnowNodeName nvarchar(200) = NULL, @IMS_Sorted int = NULL, @IMS_ArticleWeight float = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_ArticleClassification (ArticleId, IMS_KnowTreeName, IMS_KnowNodeSerial, IMS_KnowNodeName, IMS_Sorted, IMS_ArticleWeight) VALUES (@ArticleId, @IMS_KnowTreeName, @IMS_KnowNodeSerial, @IMS_KnowNodeName, @IMS_Sorted, @IMS_ArticleWeight);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_ArticleClassification SET ArticleId = @ArticleId, IMS_KnowTreeName = @IMS_KnowTreeName, IMS_KnowNodeSerial = @IMS_KnowNodeSerial, IMS_KnowNodeName = @IMS_KnowNodeName, IMS_Sorted = @IMS_Sorted, IMS_ArticleWeight = @IMS_ArticleWeight WHERE IMS_ArticleClassificationID = @IMS_ArticleClassificationID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_ArticleClassification WHERE IMS_ArticleClassificationID = @IMS_ArticleClassificationID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_ArticleSimilar @DataAction int, @IMS_ArticleSimilarID int = NULL, @IMS_ArticleOneId int = NULL, @IMS_ArticleTwoId int = NULL, @IMS_ArticleSimilarWeighing float = NULL, @IMS_ArticleSimilarKeyword nvarchar(500) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_ArticleSimilar (IMS_ArticleOneId, IMS_ArticleTwoId, IMS_ArticleSimilarWeighing, IMS_ArticleSimilarKeyword) VALUES (@IMS_ArticleOneId, @IMS_ArticleTwoId, @IMS_ArticleSimilarWeighing, @IMS_ArticleSimilarKeyword);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_ArticleSimilar SET IMS_ArticleOneId = @IMS_ArticleOneId, IMS_ArticleTwoId = @IMS_ArticleTwoId, IMS_ArticleSimilarWeighing = @IMS_ArticleSimilarWeighing, IMS_ArticleSimilarKeyword = @IMS_ArticleSimilarKeyword WHERE IMS_ArticleSimilarID = @IMS_ArticleSimilarID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_ArticleSimilar WHERE IMS_ArticleSimilarID = @IMS_ArticleSimilarID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_Institution @DataAction int, @IMS_InstitutionID int = NULL, @IMS_InstitutionName nvarchar(200) = NULL, @IMS_InstitutionType nvarchar(50) = NULL, @IMS_InstitutionAdr nvarchar(500) = NULL, @IMS_InstitutionPost nvarchar(50) = NULL, @IMS_InstitutionTel nvarchar(50) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_Institution (IMS_InstitutionName, IMS_InstitutionType, IMS_InstitutionAdr, IMS_InstitutionPost, IMS_InstitutionTel) VALUES (@IMS_InstitutionName, @IMS_InstitutionType, @IMS_InstitutionAdr, @IMS_InstitutionPost, @IMS_InstitutionTel);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_Institution SET IMS_InstitutionName = @IMS_InstitutionName, IMS_InstitutionType = @IMS_InstitutionType, IMS_InstitutionAdr = @IMS_InstitutionAdr, IMS_InstitutionPost = @IMS_InstitutionPost, IMS_InstitutionTel = @IMS_InstitutionTel WHERE IMS_InstitutionID = @IMS_InstitutionID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_Institution WHERE IMS_InstitutionID = @IMS_InstitutionID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_InstitutionDepart @DataAction int, @IMS_InstitutionDepartID int = NULL, @IMS_InstitutionID int = NULL, @InstitutionDepartName nvarchar(200) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_InstitutionDepart (IMS_InstitutionID, InstitutionDepartName) VALUES (@IMS_InstitutionID, @InstitutionDepartName);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_InstitutionDepart SET IMS_InstitutionID = @IMS_InstitutionID, InstitutionDepartName = @InstitutionDepartName WHERE IMS_InstitutionDepartID = @IMS_InstitutionDepartID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_InstitutionDepart WHERE IMS_InstitutionDepartID = @IMS_InstitutionDepartID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_AuthorInstitution @DataAction int, @IMS_AuthorInstitutionID int = NULL, @IMS_AuthorID int = NULL, @IMS_InstitutionID int = NULL, @IMS_InstitutionDepartID int = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_AuthorInstitution (IMS_AuthorID, IMS_InstitutionID, IMS_InstitutionDepartID) VALUES (@IMS_AuthorID, @IMS_InstitutionID, @IMS_InstitutionDepartID);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_AuthorInstitution SET IMS_AuthorID = @IMS_AuthorID, IMS_InstitutionID = @IMS_InstitutionID, IMS_InstitutionDepartID = @IMS_InstitutionDepartID WHERE IMS_AuthorInstitutionID = @IMS_AuthorInstitutionID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_AuthorInstitution WHERE IMS_AuthorInstitutionID = @IMS_AuthorInstitutionID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_AuthorKnowNode @DataAction int, @IMS_AuthorKnowNodeID int = NULL, @IMS_AuthorID int = NULL, @IMS_KnowTreeName nvarchar(200) = NULL, @IMS_KnowNodeSerial nvarchar(50) = NULL, @IMS_KnowNodeName nvarchar(200) = NULL, @IMS_KnowNodeWeight float = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_AuthorKnowNode (IMS_AuthorID, IMS_KnowTreeName, IMS_KnowNodeSerial, IMS_KnowNodeName, IMS_KnowNodeWeight) VALUES (@IMS_AuthorID, @IMS_KnowTreeName, @IMS_KnowNodeSerial, @IMS_KnowNodeName, @IMS_KnowNodeWeight);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_AuthorKnowNode SET IMS_AuthorID = @IMS_AuthorID, IMS_KnowTreeName = @IMS_KnowTreeName, IMS_KnowNodeSerial = @IMS_KnowNodeSerial, IMS_KnowNodeName = @IMS_KnowNodeName, IMS_KnowNodeWeight = @IMS_KnowNodeWeight WHERE IMS_AuthorKnowNodeID = @IMS_AuthorKnowNodeID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_AuthorKnowNode WHERE IMS_AuthorKnowNodeID = @IMS_AuthorKnowNodeID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_AuthorRelation @DataAction int, @IMS_AuthorRelationID int = NULL, @IMS_AuthorRelationName nvarchar(200) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_AuthorRelation (IMS_AuthorRelationName) VALUES (@IMS_AuthorRelationName);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_AuthorRelation SET IMS_AuthorRelationName = @IMS_AuthorRelationName WHERE IMS_AuthorRelationID = @IMS_AuthorRelationID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_AuthorRelation WHERE IMS_AuthorRelationID = @IMS_AuthorRelationID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_AuthorsLinked @DataAction int, @IMS_AuthorsLinkedID int = NULL, @IMS_AuthorOneId int = NULL, @IMS_AuthorTwoId int = NULL, @IMS_AuthorRelationID int = NULL, @IMS_AuthorsLinkedWeight float = NULL, @IMS_AuthorsDomain nvarchar(200) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_AuthorsLinked (IMS_AuthorOneId, IMS_AuthorTwoId, IMS_AuthorRelationID, IMS_AuthorsLinkedWeight, IMS_AuthorsDomain) VALUES (@IMS_AuthorOneId, @IMS_AuthorTwoId, @IMS_AuthorRelationID, @IMS_AuthorsLinkedWeight, @IMS_AuthorsDomain);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_AuthorsLinked SET IMS_AuthorOneId = @IMS_AuthorOneId, IMS_AuthorTwoId = @IMS_AuthorTwoId, IMS_AuthorRelationID = @IMS_AuthorRelationID, IMS_AuthorsLinkedWeight = @IMS_AuthorsLinkedWeight, IMS_AuthorsDomain = @IMS_AuthorsDomain WHERE IMS_AuthorsLinkedID = @IMS_AuthorsLinkedID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_AuthorsLinked WHERE IMS_AuthorsLinkedID = @IMS_AuthorsLinkedID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_InstitutionKnowNode @DataAction int, @IMS_InstitutionKnowNodeID int = NULL, @IMS_InstitutionId int = NULL, @IMS_KnowTreeName nvarchar(200) = NULL, @IMS_KnowNodeSerial nvarchar(50) = NULL, @IMS_KnowNodeName nvarchar(200) = NULL, @IMS_KnowNodeWeight float = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_InstitutionKnowNode (IMS_InstitutionId, IMS_KnowTreeName, IMS_KnowNodeSerial, IMS_KnowNodeName, IMS_KnowNodeWeight) VALUES (@IMS_InstitutionId, @IMS_KnowTreeName, @IMS_KnowNodeSerial, @IMS_KnowNodeName, @IMS_KnowNodeWeight);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_InstitutionKnowNode SET IMS_InstitutionId = @IMS_InstitutionId, IMS_KnowTreeName = @IMS_KnowTreeName, IMS_KnowNodeSerial = @IMS_KnowNodeSerial, IMS_KnowNodeName = @IMS_KnowNodeName, IMS_KnowNodeWeight = @IMS_KnowNodeWeight WHERE IMS_InstitutionKnowNodeID = @IMS_InstitutionKnowNodeID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_InstitutionKnowNode WHERE IMS_InstitutionKnowNodeID = @IMS_InstitutionKnowNodeID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_InstitutionRelation @DataAction int, @IMS_InstitutionRelationID int = NULL, @IMS_InstitutionRelationName nvarchar(200) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_InstitutionRelation (IMS_InstitutionRelationName) VALUES (@IMS_InstitutionRelationName);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_InstitutionRelation SET IMS_InstitutionRelationName = @IMS_InstitutionRelationName WHERE IMS_InstitutionRelationID = @IMS_InstitutionRelationID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_InstitutionRelation WHERE IMS_InstitutionRelationID = @IMS_InstitutionRelationID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_InstitutionsLinked @DataAction int, @IMS_InstitutionsLinkedID int = NULL, @IMS_InstitutionOneID int = NULL, @IMS_InstitutionTwoID int = NULL, @IMS_OrganizationRelationID int = NULL, @IMS_OrganizationsLinkedWeight float = NULL, @IMS_OrganizationsDomain nvarchar(200) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_InstitutionsLinked (IMS_InstitutionOneID, IMS_InstitutionTwoID, IMS_OrganizationRelationID, IMS_OrganizationsLinkedWeight, IMS_OrganizationsDomain) VALUES (@IMS_InstitutionOneID, @IMS_InstitutionTwoID, @IMS_OrganizationRelationID, @IMS_OrganizationsLinkedWeight, @IMS_OrganizationsDomain);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_InstitutionsLinked SET IMS_InstitutionOneID = @IMS_InstitutionOneID, IMS_InstitutionTwoID = @IMS_InstitutionTwoID, IMS_OrganizationRelationID = @IMS_OrganizationRelationID, IMS_OrganizationsLinkedWeight = @IMS_OrganizationsLinkedWeight, IMS_OrganizationsDomain = @IMS_OrganizationsDomain WHERE IMS_InstitutionsLinkedID = @IMS_InstitutionsLinkedID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_InstitutionsLinked WHERE IMS_InstitutionsLinkedID = @IMS_InstitutionsLinkedID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_IMS_LibrayClassification @DataAction int, @IMS_LibrayClassificationID int = NULL, @IMS_LibrayClassificationCode nvarchar(50) = NULL, @IMS_LibrayClassificationName nvarchar(200) = NULL, @IMS_LibrayClassificationParent int = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO IMS_LibrayClassification (IMS_LibrayClassificationCode, IMS_LibrayClassificationName, IMS_LibrayClassificationParent) VALUES (@IMS_LibrayClassificationCode, @IMS_LibrayClassificationName, @IMS_LibrayClassificationParent);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE IMS_LibrayClassification SET IMS_LibrayClassificationCode = @IMS_LibrayClassificationCode, IMS_LibrayClassificationName = @IMS_LibrayClassificationName, IMS_LibrayClassificationParent = @IMS_LibrayClassificationParent WHERE IMS_LibrayClassificationID = @IMS_LibrayClassificationID;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM IMS_LibrayClassification WHERE IMS_LibrayClassificationID = @IMS_LibrayClassificationID;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_ReferenceArticleType @DataAction int, @RATId int = NULL, @RATName nvarchar(200) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO ReferenceArticleType (RATName) VALUES (@RATName);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE ReferenceArticleType SET RATName = @RATName WHERE RATId = @RATId;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM ReferenceArticleType WHERE RATId = @RATId;
    END
END
GO
CREATE PROCEDURE CreateUpdateDelete_ReferenceArticle @DataAction int, @ReferenceArticleId int = NULL, @ArticleId int = NULL, @RATId int = NULL, @RAName nvarchar(500) = NULL, @RAUrl nvarchar(500) = NULL, @RAAuthor nvarchar(500) = NULL, @RAOther nvarchar(500) = NULL
AS
BEGIN
    IF @DataAction = 0 BEGIN
        INSERT INTO ReferenceArticle (ArticleId, RATId, RAName, RAUrl, RAAuthor, RAOther) VALUES (@ArticleId, @RATId, @RAName, @RAUrl, @RAAuthor, @RAOther);
        SELECT CAST(SCOPE_IDENTITY() AS int);
    END
    IF @DataAction = 1 BEGIN
        UPDATE ReferenceArticle SET ArticleId = @ArticleId, RATId = @RATId, RAName = @RAName, RAUrl = @RAUrl, RAAuthor = @RAAuthor, RAOther = @RAOther WHERE ReferenceArticleId = @ReferenceArticleId;
    END
    IF @DataAction = 2 BEGIN
        DELETE FROM ReferenceArticle WHERE ReferenceArticleId = @ReferenceArticleId;
    END
END
GO
CREATE PROCEDURE SelectPKByFK_ARTICLE_R_Source__ARTICLEC @ACSId int
AS
BEGIN
    SELECT * FROM Article WHERE ACSId = @ACSId;
END
GO
CREATE PROCEDURE SelectPKByFK_AuthorArticle_Article @ArticleId int
AS
BEGIN
    SELECT * FROM AuthorArticle WHERE ArticleId = @ArticleId;
END
GO
CREATE PROCEDURE SelectPKByFK_AuthorArticle_Author @AuthorId int
AS
BEGIN
    SELECT * FROM AuthorArticle WHERE AuthorId = @AuthorId;
END
GO
CREATE PROCEDURE SelectPKByFK_FeferenceArticle_R_Article @ArticleId int
AS
BEGIN
    SELECT * FROM ReferenceArticle WHERE ArticleId = @ArticleId;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_ArticleClassification_Article @ArticleId int
AS
BEGIN
    SELECT * FROM IMS_ArticleClassification WHERE ArticleId = @ArticleId;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_ArticleSimilar_ArticleOne @ArticleId int
AS
BEGIN
    SELECT * FROM IMS_ArticleSimilar WHERE IMS_ArticleOneId = @ArticleId;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_ArticleSimilar_ArticleTwo @ArticleId int
AS
BEGIN
    SELECT * FROM IMS_ArticleSimilar WHERE IMS_ArticleTwoId = @ArticleId;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_AuthorInstitution_Author @AuthorId int
AS
BEGIN
    SELECT * FROM IMS_AuthorInstitution WHERE IMS_AuthorID = @AuthorId;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_AuthorInstitution_IMS_Institution @IMS_InstitutionID int
AS
BEGIN
    SELECT * FROM IMS_AuthorInstitution WHERE IMS_InstitutionID = @IMS_InstitutionID;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_AuthorKnowNode_Author @AuthorId int
AS
BEGIN
    SELECT * FROM IMS_AuthorKnowNode WHERE IMS_AuthorID = @AuthorId;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_AuthorsLinked_AuthorOne @AuthorId int
AS
BEGIN
    SELECT * FROM IMS_AuthorsLinked WHERE IMS_AuthorOneId = @AuthorId;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_AuthorsLinked_AuthorTwo @AuthorId int
AS
BEGIN
    SELECT * FROM IMS_AuthorsLinked WHERE IMS_AuthorTwoId = @AuthorId;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_AuthorsLinked_IMS_AuthorRelation @IMS_AuthorRelationID int
AS
BEGIN
    SELECT * FROM IMS_AuthorsLinked WHERE IMS_AuthorRelationID = @IMS_AuthorRelationID;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_InstitutionDepart_IMS_Institution @IMS_InstitutionID int
AS
BEGIN
    SELECT * FROM IMS_InstitutionDepart WHERE IMS_InstitutionID = @IMS_InstitutionID;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_InstitutionKnowNode_IMS_Institution @IMS_InstitutionID int
AS
BEGIN
    SELECT * FROM IMS_InstitutionKnowNode WHERE IMS_InstitutionId = @IMS_InstitutionID;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_InstitutionsLinked_IMS_InstitutionOne @IMS_InstitutionID int
AS
BEGIN
    SELECT * FROM IMS_InstitutionsLinked WHERE IMS_InstitutionOneID = @IMS_InstitutionID;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwo @IMS_InstitutionID int
AS
BEGIN
    SELECT * FROM IMS_InstitutionsLinked WHERE IMS_InstitutionTwoID = @IMS_InstitutionID;
END
GO
CREATE PROCEDURE SelectPKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelation @IMS_InstitutionRelationID int
AS
BEGIN
    SELECT * FROM IMS_InstitutionsLinked WHERE IMS_OrganizationRelationID = @IMS_InstitutionRelationID;
END
GO
CREATE PROCEDURE SelectPKByFK_ReferenceArticle_R_ReferenceArticleType @RATId int
AS
BEGIN
    SELECT * FROM ReferenceArticle WHERE RATId = @RATId;
END
GO
CREATE PROCEDURE SelectFKByFK_ARTICLE_R_Source__ARTICLEC @ACSId int
AS
BEGIN
    SELECT * FROM ArticleCollectSource WHERE ACSId = @ACSId;
END
GO
CREATE PROCEDURE SelectFKByFK_AuthorArticle_Article @ArticleId int
AS
BEGIN
    SELECT * FROM Article WHERE ArticleId = @ArticleId;
END
GO
CREATE PROCEDURE SelectFKByFK_AuthorArticle_Author @AuthorId int
AS
BEGIN
    SELECT * FROM Author WHERE AuthorId = @AuthorId;
END
GO
CREATE PROCEDURE SelectFKByFK_FeferenceArticle_R_Article @ArticleId int
AS
BEGIN
    SELECT * FROM Article WHERE ArticleId = @ArticleId;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_ArticleClassification_Article @ArticleId int
AS
BEGIN
    SELECT * FROM Article WHERE ArticleId = @ArticleId;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_ArticleSimilar_ArticleOne @IMS_ArticleOneId int
AS
BEGIN
    SELECT * FROM Article WHERE ArticleId = @IMS_ArticleOneId;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_ArticleSimilar_ArticleTwo @IMS_ArticleTwoId int
AS
BEGIN
    SELECT * FROM Article WHERE ArticleId = @IMS_ArticleTwoId;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_AuthorInstitution_Author @IMS_AuthorID int
AS
BEGIN
    SELECT * FROM Author WHERE AuthorId = @IMS_AuthorID;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_AuthorInstitution_IMS_Institution @IMS_InstitutionID int
AS
BEGIN
    SELECT * FROM IMS_Institution WHERE IMS_InstitutionID = @IMS_InstitutionID;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_AuthorKnowNode_Author @IMS_AuthorID int
AS
BEGIN
    SELECT * FROM Author WHERE AuthorId = @IMS_AuthorID;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_AuthorsLinked_AuthorOne @IMS_AuthorOneId int
AS
BEGIN
    SELECT * FROM Author WHERE AuthorId = @IMS_AuthorOneId;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_AuthorsLinked_AuthorTwo @IMS_AuthorTwoId int
AS
BEGIN
    SELECT * FROM Author WHERE AuthorId = @IMS_AuthorTwoId;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_AuthorsLinked_IMS_AuthorRelation @IMS_AuthorRelationID int
AS
BEGIN
    SELECT * FROM IMS_AuthorRelation WHERE IMS_AuthorRelationID = @IMS_AuthorRelationID;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_InstitutionDepart_IMS_Institution @IMS_InstitutionID int
AS
BEGIN
    SELECT * FROM IMS_Institution WHERE IMS_InstitutionID = @IMS_InstitutionID;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_InstitutionKnowNode_IMS_Institution @IMS_InstitutionId int
AS
BEGIN
    SELECT * FROM IMS_Institution WHERE IMS_InstitutionID = @IMS_InstitutionId;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionOne @IMS_InstitutionOneID int
AS
BEGIN
    SELECT * FROM IMS_Institution WHERE IMS_InstitutionID = @IMS_InstitutionOneID;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionTwo @IMS_InstitutionTwoID int
AS
BEGIN
    SELECT * FROM IMS_Institution WHERE IMS_InstitutionID = @IMS_InstitutionTwoID;
END
GO
CREATE PROCEDURE SelectFKByFK_IMS_InstitutionsLinked_IMS_InstitutionRelation @IMS_OrganizationRelationID int
AS
BEGIN
    SELECT * FROM IMS_InstitutionRelation WHERE IMS_InstitutionRelationID = @IMS_OrganizationRelationID;
END
GO
CREATE PROCEDURE SelectFKByFK_ReferenceArticle_R_ReferenceArticleType @RATId int
AS
BEGIN
    SELECT * FROM ReferenceArticleType WHERE RATId = @RATId;
END
GO
