-- The news site's database (SQLite). Make it with: sqlite3 src/NewsSite/App_Data/news.db < src/NewsSite/App_Data/schema.sql
-- Dates are stored as 'YYYY-MM-DD HH:MM:SS'.
CREATE TABLE Categories (CategoryID INTEGER PRIMARY KEY, CategoryName TEXT NOT NULL, HeadingName TEXT);
-- ArticleType: 1 news, 2 announcement
CREATE TABLE Articles (ArticleID INTEGER PRIMARY KEY, CategoryID INTEGER REFERENCES Categories, ArticleType INTEGER NOT NULL,
    ArticleTitle TEXT NOT NULL, ArticleText TEXT NOT NULL DEFAULT '', PublishBeginDate DATETIME NOT NULL);
-- ResourceType: 1 video, 2 audio, 3 poll, 4 link, 5 file, 6 photo gallery, 7 picture, 8 main picture, 9 further picture
CREATE TABLE Resources (ResourceID INTEGER PRIMARY KEY, ArticleID INTEGER NOT NULL REFERENCES Articles, ResourceType INTEGER NOT NULL,
    ResourceName TEXT NOT NULL DEFAULT '', FileURL TEXT NOT NULL DEFAULT '');
CREATE TABLE Tags (TagID INTEGER PRIMARY KEY, Tag TEXT NOT NULL);
CREATE TABLE ArticleTags (ArticleID INTEGER NOT NULL REFERENCES Articles, TagID INTEGER NOT NULL REFERENCES Tags, PRIMARY KEY (ArticleID, TagID));
CREATE TABLE VideoLog (ResourceID INTEGER NOT NULL REFERENCES Resources, ViewDate DATETIME NOT NULL);
-- tags: comma-separated
CREATE TABLE Events (id INTEGER PRIMARY KEY, title TEXT NOT NULL, startdate DATETIME NOT NULL, enddate DATETIME,
    location TEXT NOT NULL DEFAULT '', category TEXT NOT NULL DEFAULT '', article TEXT NOT NULL DEFAULT '', tags TEXT NOT NULL DEFAULT '');
