-- Schemat bazy portfolio (SQLite): tabele i widoki, które czyta Portfolio3Entities.

CREATE TABLE ArticleCategoryT (
    ArticleCategoryID INTEGER PRIMARY KEY,
    ArticleCategoryIDID INTEGER NULL REFERENCES ArticleCategoryT (ArticleCategoryID),
    Name TEXT NOT NULL,
    DepthLevel INTEGER NOT NULL,
    SeqCategory INTEGER NOT NULL,
    SeqAllCategory INTEGER NOT NULL,
    Status INTEGER NOT NULL,
    ActiveFlag INTEGER NOT NULL,
    ModifiedDate TEXT NOT NULL
);

CREATE TABLE ArticleT (
    ArticleID INTEGER PRIMARY KEY,
    ArticleCategoryID INTEGER NOT NULL REFERENCES ArticleCategoryT (ArticleCategoryID),
    Title TEXT NOT NULL,
    SubTitle TEXT NULL,
    Status INTEGER NOT NULL,
    ActiveFlag INTEGER NOT NULL,
    ModifiedDate TEXT NOT NULL
);

CREATE VIEW ArtcileCategoriesGridV AS
SELECT c.ArticleCategoryID, c.ArticleCategoryIDID, c.Name, p.Name AS ParentName, c.DepthLevel, c.SeqAllCategory,
       c.Status, c.ActiveFlag, c.ModifiedDate
FROM ArticleCategoryT c LEFT JOIN ArticleCategoryT p ON p.ArticleCategoryID = c.ArticleCategoryIDID;

CREATE VIEW ArtilcesGridV AS
SELECT a.ArticleID, a.ArticleCategoryID, a.Title, a.SubTitle, c.Name AS NameCategory, c.SeqAllCategory AS SeqArticleCategory,
       a.Status, a.ActiveFlag, a.ModifiedDate
FROM ArticleT a JOIN ArticleCategoryT c ON c.ArticleCategoryID = a.ArticleCategoryID;

-- Kategorie, które mogą być nadrzędne (najwyższy poziom)
CREATE VIEW ArticleCategoriesDDLFormV AS
SELECT ArticleCategoryID, Name, SeqAllCategory FROM ArticleCategoryT WHERE ArticleCategoryIDID IS NULL;

-- Kategorie nadrzędne dla filtra wyszukiwania kategorii
CREATE VIEW ArticleCategoriesDDLSearchV AS
SELECT ArticleCategoryID, Name, SeqAllCategory FROM ArticleCategoryT WHERE ArticleCategoryIDID IS NULL;

CREATE VIEW CategoriesDropDownListV AS
SELECT ArticleCategoryID, Name, SeqAllCategory FROM ArticleCategoryT WHERE ActiveFlag = 1;

CREATE VIEW MenuTopView AS
SELECT ArticleCategoryID, Name, SeqAllCategory FROM ArticleCategoryT WHERE ArticleCategoryIDID IS NULL AND ActiveFlag = 1;

CREATE VIEW MenuTopArticleV AS
SELECT ArticleID, ArticleCategoryID, Title, SubTitle FROM ArticleT WHERE ActiveFlag = 1;
