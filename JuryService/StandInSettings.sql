-- Settings rows that point the service's mail and texts at the stand-ins on this machine
-- (stubs/SmtpServer on port 2525, stubs/TwilioApi at the TwilioApiBaseAddress of App.config) and
-- turn on the sending of queued notifications. For a database the service has already set up.
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('SMTPServer', '127.0.0.1', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('SMTPPort', '2525', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('SMTPFromEmailAddress', 'jury@court.test', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('SMTPFromEmailName', 'Jury Office', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('TextingUserName', 'ACstandin', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('TextingPassword', 'standin', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('TextingPhoneNumber', '+15550001000', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('RunServiceNotifications', 'true', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('NotificationsCheckInterval', '1', 1, '2000-01-01');
INSERT INTO Setting (SettingKey, SettingValue, CreateByUserId, CreateDate) VALUES ('NotificationsLastRunDate', '', 1, '2000-01-01');
