-- Seed of the order server stand-in: loaded into a new database after schema.sql.
INSERT INTO usuario VALUES (1, 10, 'maria', 'quava123', 'Maria Aparecida Souza');
INSERT INTO status VALUES (1, 'Digitado'), (2, 'Aguardando Liberação'), (3, 'Liberado'), (4, 'Em Separação'),
    (5, 'Expedido'), (6, 'Cancelado'), (7, 'Aguardando Aprovação'), (8, 'Aprovado'), (9, 'Recebido');
INSERT INTO tela VALUES (1, 'V', 'Liberação de Pedidos'), (2, 'V', 'Separação e Conferência'),
    (3, 'C', 'Aprovação de Compras'), (4, 'C', 'Recebimento de Mercadorias');
INSERT INTO tela_status VALUES (1, 1), (1, 2), (2, 3), (2, 4), (3, 1), (3, 7), (4, 8);
-- Vendas: 0 AlteracaoStatus, 1 EmissaoNota, 2 Faturamento, 4 ImprimirPedido, 7 ConferenciaPedido.
-- Compras: 0 AlteracaoStatus, 1 ImprimirPedido.
INSERT INTO opcao_tela VALUES (1, 1, 'Liberar Pedido', 0, 3), (2, 1, 'Imprimir Pedido', 4, NULL),
    (3, 1, 'Conferir Pedido', 7, NULL), (4, 1, 'Emitir Nota Fiscal', 1, NULL),
    (5, 2, 'Expedir Pedido', 0, 5), (6, 2, 'Conferir Pedido', 7, NULL),
    (7, 2, 'Imprimir Pedido', 4, NULL), (8, 2, 'Faturar Pedido', 2, NULL),
    (9, 3, 'Aprovar Compra', 0, 8), (10, 3, 'Imprimir Pedido de Compra', 1, NULL),
    (11, 4, 'Confirmar Recebimento', 0, 9), (12, 4, 'Imprimir Pedido de Compra', 1, NULL);
INSERT INTO cliente VALUES (1, 'Mercado Bom Preço Ltda', 'Bom Preço'), (2, 'Ferragens São Jorge ME', 'São Jorge'),
    (3, 'Construtora Alvorada S/A', 'Alvorada');
INSERT INTO fornecedor VALUES (1, 'Distribuidora Paulista de Ferragens Ltda', 'DPF Ferragens'),
    (2, 'Indústria Metalúrgica Vale Verde S/A', 'Vale Verde');
INSERT INTO produto VALUES (1, 'PAR-014', 'PS-1/4', 'Parafuso Sextavado 1/4 Zincado', 'UN'),
    (2, 'BUC-008', 'BN-8', 'Bucha de Nylon 8mm', 'UN'), (3, 'FUR-600', 'FI-600', 'Furadeira de Impacto 600W', 'UN'),
    (4, 'TIN-18L', 'TA-18', 'Tinta Acrílica Branca 18L', 'LT'), (5, 'LUV-G', 'LV-G', 'Luva de Proteção Tamanho G', 'PR');
INSERT INTO codigo_barras VALUES ('7891234500011', 1, 12, 1), ('7891234500028', 2, 6, 2), ('7891234500042', 4, 1, 1);
INSERT INTO pedido VALUES (1001, '02/06/2025', 1, 1), (1002, '03/06/2025', 2, 2), (1003, '04/06/2025', 3, 1),
    (1004, '05/06/2025', 1, 2), (1005, '05/06/2025', 2, 3), (1006, '06/06/2025', 3, 4), (1007, '09/06/2025', 1, 3),
    (1008, '10/06/2025', 2, 4), (1009, '11/06/2025', 3, 5);
INSERT INTO item_pedido (nrped, codpro, vlruni, qtpro) VALUES (1001, 1, 0.85, 100), (1001, 2, 0.12, 100), (1001, 4, 289.9, 2),
    (1002, 3, 349, 1), (1002, 5, 14.5, 10), (1003, 4, 289.9, 5), (1003, 1, 0.85, 200), (1004, 2, 0.12, 500),
    (1005, 1, 0.85, 48), (1005, 2, 0.12, 60), (1005, 3, 349, 1), (1006, 1, 0.85, 24), (1006, 2, 0.12, 12),
    (1006, 4, 289.9, 3), (1007, 5, 14.5, 20), (1007, 4, 289.9, 1), (1008, 1, 0.85, 36), (1008, 5, 14.5, 4),
    (1009, 3, 349, 2);
INSERT INTO pedido_compra VALUES (2001, '01/06/2025', 1, 7), (2002, '02/06/2025', 2, 1), (2003, '04/06/2025', 1, 7),
    (2004, '06/06/2025', 2, 7), (2005, '03/06/2025', 1, 8), (2006, '05/06/2025', 2, 8), (2007, '08/06/2025', 1, 8),
    (2008, '09/06/2025', 2, 9);
INSERT INTO item_pedido_compra (nrped, codpro, vlruni, qtpro) VALUES (2001, 1, 0.41, 5000), (2001, 2, 0.05, 3000),
    (2002, 3, 210, 10), (2003, 4, 172.5, 20), (2003, 5, 6.9, 100), (2004, 1, 0.41, 2000), (2005, 2, 0.05, 10000),
    (2005, 4, 172.5, 12), (2006, 3, 210, 5), (2006, 5, 6.9, 50), (2007, 1, 0.41, 1200), (2008, 4, 172.5, 8);
INSERT INTO historico_pedido (nrped, data, hora, login, codstaant, codstanov, obs)
    SELECT nrped, dtped, '08:30:00', 'maria', NULL, codsta, 'Pedido incluído.' FROM pedido;
INSERT INTO historico_pedido_compra (nrped, data, hora, login, codstaant, codstanov, obs)
    SELECT nrped, dtped, '09:15:00', 'maria', NULL, codsta, 'Pedido de compra incluído.' FROM pedido_compra;
