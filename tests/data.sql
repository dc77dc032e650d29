-- The tests' own small data, loaded over schema.sql.
INSERT INTO Categories VALUES (1, 'Campus News', 'Around Campus'), (2, 'Sports & Games', NULL);
INSERT INTO Articles VALUES
 (1, 1, 1, 'Library opens', '<p>The <b>new library</b> opens its doors to every student and teacher this week.</p><script>alert(1)</script>', datetime('now', 'localtime', '-1 day')),
 (2, 1, 1, 'Science fair', '<p>Projects from every class.</p>', datetime('now', 'localtime', '-2 days')),
 (3, 2, 1, 'Team wins cup', 'The team won.', datetime('now', 'localtime', '-3 days')),
 (4, 1, 1, 'Old library story', 'From the archive.', '2020-01-15 09:00:00'),
 (5, 1, 2, 'Exam schedule', 'Exams start soon.', datetime('now', 'localtime', '-1 day')),
 (6, 1, 2, 'Library hours', 'Longer hours.', '2020-01-10 09:00:00');
INSERT INTO Resources VALUES
 (1, 1, 1, 'Campus tour', 'visit.flv'), (2, 1, 2, 'Speech', 'speech.mp3'), (3, 1, 4, 'College site', 'www.example.org'),
 (4, 1, 5, 'Floor plan', 'http://files.example.org/plan.pdf'), (5, 1, 8, 'Front', 'library.jpg'), (6, 1, 6, 'Gallery', 'https://photos.example.org/lib'),
 (7, 2, 4, 'Notes on <table> layout', 'www.example.org/O''Neil'), (8, 2, 1, 'Judges'' picks', 'judges'' picks.flv');
INSERT INTO Tags VALUES (1, 'Open Day'), (2, 'Research');
INSERT INTO ArticleTags VALUES (1, 1), (2, 2);
INSERT INTO Events VALUES
 (1, 'Open day tour', datetime(date('now', 'localtime', '+1 day'), '+10 hours'), NULL, 'Main hall', 'Admissions', 'Meet at nine.' || char(10) || 'Bring a friend.', 'openday, campus'),
 (2, 'Concert', datetime(date('now', 'localtime', '+2 days'), '+19 hours'), NULL, 'Aula', 'Music', 'Choir and band.', 'music'),
 (3, 'Old event', '2020-01-15 10:00:00', NULL, 'Gym', 'Sports', 'Long ago.', 'campus');
