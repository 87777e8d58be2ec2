-- Stand-in for the Connet knowledge-base library: its tables and a small 中文概念库 domain,
-- written from this project's callers.
-- concept: 概念，name 带义项编号，如 手机_1
CREATE TABLE concept (id int IDENTITY(1,1) PRIMARY KEY, name nvarchar(100) NOT NULL, domain nvarchar(100) NOT NULL)
GO
-- knowtree: 知识树
CREATE TABLE knowtree (id int IDENTITY(1,1) PRIMARY KEY, domain nvarchar(100) NOT NULL, name nvarchar(100) NOT NULL, comment nvarchar(200))
GO
-- knownode: 知识节点，parent 为父节点编号，顶层节点为 NULL
CREATE TABLE knownode (id int IDENTITY(1,1) PRIMARY KEY, domain nvarchar(100) NOT NULL, tree nvarchar(100) NOT NULL, serial nvarchar(50) NOT NULL, name nvarchar(100) NOT NULL, parent nvarchar(50))
GO
-- nodeattr: 知识节点属性，按 ord 排序；attrname/attrvalue 为概念名称或文本
CREATE TABLE nodeattr (id int IDENTITY(1,1) PRIMARY KEY, domain nvarchar(100) NOT NULL, tree nvarchar(100) NOT NULL, serial nvarchar(50) NOT NULL, ord int NOT NULL DEFAULT 0, attrname nvarchar(100) NOT NULL, attrvalue nvarchar(200))
GO
-- nodemember: 知识节点的成员概念
CREATE TABLE nodemember (id int IDENTITY(1,1) PRIMARY KEY, domain nvarchar(100) NOT NULL, tree nvarchar(100) NOT NULL, serial nvarchar(50) NOT NULL, concept nvarchar(100) NOT NULL)
GO
-- 单字概念在前：Load.LoadDict 按读入顺序记录以该字开头的词的最大长度
INSERT INTO concept (name, domain) VALUES (N'手_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'型_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'价_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'机_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'诺_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'黑_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'通_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'计_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'产_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'手机_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'型号_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'价格_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'机身颜色_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'诺基亚_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'黑色_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'通信_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'计算机_1', N'中文概念库')
GO
INSERT INTO concept (name, domain) VALUES (N'产品_1', N'中文概念库')
GO
INSERT INTO knowtree (domain, name, comment) VALUES (N'中文概念库', N'手机', N'产品知识树')
GO
INSERT INTO knownode (domain, tree, serial, name) VALUES (N'中文概念库', N'手机', N'1', N'手机')
GO
INSERT INTO knownode (domain, tree, serial, name, parent) VALUES (N'中文概念库', N'手机', N'2', N'诺基亚N95', N'1')
GO
INSERT INTO knownode (domain, tree, serial, name, parent) VALUES (N'中文概念库', N'手机', N'3', N'诺基亚N73', N'1')
GO
INSERT INTO nodeattr (domain, tree, serial, ord, attrname) VALUES (N'中文概念库', N'手机', N'1', 0, N'型号_1')
GO
INSERT INTO nodeattr (domain, tree, serial, ord, attrname) VALUES (N'中文概念库', N'手机', N'1', 1, N'价格_1')
GO
INSERT INTO nodeattr (domain, tree, serial, ord, attrname) VALUES (N'中文概念库', N'手机', N'1', 2, N'机身颜色_1')
GO
INSERT INTO nodeattr (domain, tree, serial, ord, attrname, attrvalue) VALUES (N'中文概念库', N'手机', N'2', 0, N'型号_1', N'N95')
GO
INSERT INTO nodeattr (domain, tree, serial, ord, attrname, attrvalue) VALUES (N'中文概念库', N'手机', N'2', 1, N'价格_1', N'3000')
GO
INSERT INTO nodeattr (domain, tree, serial, ord, attrname, attrvalue) VALUES (N'中文概念库', N'手机', N'2', 2, N'机身颜色_1', N'黑色_1')
GO
INSERT INTO nodeattr (domain, tree, serial, ord, attrname, attrvalue) VALUES (N'中文概念库', N'手机', N'3', 0, N'型号_1', N'N73')
GO
INSERT INTO nodeattr (domain, tree, serial, ord, attrname, attrvalue) VALUES (N'中文概念库', N'手机', N'3', 1, N'价格_1', N'2000')
GO
INSERT INTO nodemember (domain, tree, serial, concept) VALUES (N'中文概念库', N'手机', N'1', N'手机_1')
GO
INSERT INTO nodemember (domain, tree, serial, concept) VALUES (N'中文概念库', N'手机', N'2', N'手机_1')
GO
INSERT INTO nodemember (domain, tree, serial, concept) VALUES (N'中文概念库', N'手机', N'2', N'诺基亚_1')
GO
INSERT INTO nodemember (domain, tree, serial, concept) VALUES (N'中文概念库', N'手机', N'3', N'手机_1')
GO
INSERT INTO nodemember (domain, tree, serial, concept) VALUES (N'中文概念库', N'手机', N'3', N'诺基亚_1')
GO
