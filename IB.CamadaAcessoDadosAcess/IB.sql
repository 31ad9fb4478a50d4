-- Schema of the IB database, a SQLite file (served through the OLE DB stand-in in stubs/OleDb),
-- with two branches, two clients and three accounts to start with.
CREATE TABLE Cliente (CPFCGC VARCHAR(14) PRIMARY KEY, Nome VARCHAR(50) NOT NULL);
CREATE TABLE Agencia (NumeroAgencia SMALLINT PRIMARY KEY);
CREATE TABLE Conta (cpf VARCHAR(14) NOT NULL, NumeroAgencia SMALLINT NOT NULL, NumeroConta INT NOT NULL,
    Saldo DOUBLE NOT NULL, PRIMARY KEY (NumeroAgencia, NumeroConta));
CREATE TABLE Transacao (NumeroTransacao INTEGER PRIMARY KEY AUTOINCREMENT, DataTransacao DATETIME NOT NULL,
    Tipo CHAR(1) NOT NULL);
CREATE TABLE Transferencia (NumeroTransacao INT PRIMARY KEY, NumeroAgenciaOrigem SMALLINT NOT NULL,
    NumeroContaOrigem INT NOT NULL, NumeroAgenciaDestino SMALLINT NOT NULL, NumeroContaDestino INT NOT NULL,
    Valor DOUBLE NOT NULL);

INSERT INTO Agencia VALUES (1);
INSERT INTO Agencia VALUES (2);
INSERT INTO Cliente VALUES ('52998224725', 'Maria da Silva');
INSERT INTO Cliente VALUES ('11144477735', 'João Souza');
INSERT INTO Conta VALUES ('52998224725', 1, 100, 1000);
INSERT INTO Conta VALUES ('11144477735', 1, 101, 500);
INSERT INTO Conta VALUES ('11144477735', 2, 200, 300);
