CREATE TABLE SecUser (
   SecUserId smallint NOT NULL PRIMARY KEY,
   SecUserName varchar(100) NOT NULL,
   SecUserPassword varchar(100) NOT NULL,
   SecUserDescripcion varchar(100) NOT NULL,
   SecUserPadre smallint NULL
);
CREATE TABLE Corredor (
   CorredorId smallint NOT NULL PRIMARY KEY,
   CorredorUsuario varchar(100) NOT NULL
);
CREATE TABLE Aceptacion (
   SecUserId smallint NOT NULL PRIMARY KEY
);
