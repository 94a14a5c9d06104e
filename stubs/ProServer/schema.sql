-- Schema of the order server stand-in (SQLite). Section of a tela: 'V' Vendas, 'C' Compras.
CREATE TABLE usuario (codigo INTEGER PRIMARY KEY, codfun INTEGER, login TEXT UNIQUE COLLATE NOCASE, senha TEXT, nome TEXT);
CREATE TABLE sessao (token TEXT PRIMARY KEY, codusu INTEGER REFERENCES usuario, inicio TEXT);
CREATE TABLE status (codigo INTEGER PRIMARY KEY, nome TEXT);
CREATE TABLE tela (codigo INTEGER PRIMARY KEY, secao TEXT CHECK (secao IN ('V', 'C')), titulo TEXT);
CREATE TABLE tela_status (codtel INTEGER REFERENCES tela, codsta INTEGER REFERENCES status, PRIMARY KEY (codtel, codsta));
-- tipo: position in TipoOpcaoTelaAltStatus (Vendas) or TipoOpcaoTelaAltStatusCompra (Compras).
CREATE TABLE opcao_tela (codigo INTEGER PRIMARY KEY, codtel INTEGER REFERENCES tela, nome TEXT, tipo INTEGER, codsta INTEGER REFERENCES status);
CREATE TABLE cliente (codigo INTEGER PRIMARY KEY, nome TEXT, nomefan TEXT);
CREATE TABLE fornecedor (codigo INTEGER PRIMARY KEY, nome TEXT, nomefan TEXT);
CREATE TABLE produto (codigo INTEGER PRIMARY KEY, ref TEXT, reffab TEXT, nome TEXT, und TEXT);
CREATE TABLE codigo_barras (codbar TEXT PRIMARY KEY, codpro INTEGER REFERENCES produto, qtvol REAL, multvol INTEGER);
CREATE TABLE pedido (nrped INTEGER PRIMARY KEY, dtped TEXT, codcli INTEGER REFERENCES cliente, codsta INTEGER REFERENCES status);
CREATE TABLE item_pedido (seq INTEGER PRIMARY KEY, nrped INTEGER REFERENCES pedido, codpro INTEGER REFERENCES produto, vlruni REAL, qtpro REAL);
CREATE TABLE historico_pedido (id INTEGER PRIMARY KEY, nrped INTEGER REFERENCES pedido, data TEXT, hora TEXT, login TEXT, codstaant INTEGER REFERENCES status, codstanov INTEGER REFERENCES status, obs TEXT);
CREATE TABLE conferencia_pedido (nrped INTEGER REFERENCES pedido, codpro INTEGER REFERENCES produto, qtpro REAL, PRIMARY KEY (nrped, codpro));
CREATE TABLE pedido_compra (nrped INTEGER PRIMARY KEY, dtped TEXT, codfor INTEGER REFERENCES fornecedor, codsta INTEGER REFERENCES status);
CREATE TABLE item_pedido_compra (seq INTEGER PRIMARY KEY, nrped INTEGER REFERENCES pedido_compra, codpro INTEGER REFERENCES produto, vlruni REAL, qtpro REAL);
CREATE TABLE historico_pedido_compra (id INTEGER PRIMARY KEY, nrped INTEGER REFERENCES pedido_compra, data TEXT, hora TEXT, login TEXT, codstaant INTEGER REFERENCES status, codstanov INTEGER REFERENCES status, obs TEXT);
