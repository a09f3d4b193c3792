CREATE TABLE people (first TEXT, last TEXT, phone TEXT, email TEXT, team TEXT);
INSERT INTO people VALUES ('June', 'Day', '07700900401', 'june@example.com', 'Night');
INSERT INTO people VALUES ('Jack', 'Frost', '07700900402', 'jack@example.com', 'Night');
INSERT INTO people VALUES ('Mia', 'Noon', '07700900403', 'mia@example.com', 'Day');
