-- Schema and a few rows of the master tables (companies, charts of accounts, accounts of a company
-- and of a chart) and of ESCONTI. Run again, it starts over.
drop table if exists esconti, tabditt, tabpcon, anagra, anagpc;
create table tabditt (tb_coddit varchar(12) primary key, tb_desditt varchar(40) not null);
create table tabpcon (tb_codpcon varchar(12) primary key, tb_despcon varchar(40) not null);
create table anagra (codditt varchar(12), an_conto integer, an_descr1 varchar(40) not null, an_tipo char(1) not null, primary key (codditt, an_conto));
create table anagpc (ap_codpco varchar(12), ap_conto integer, ap_descr varchar(40) not null, primary key (ap_codpco, ap_conto));
create table esconti (codditt varchar(12), es_codpco varchar(12), es_coddit varchar(12), es_conto integer, primary key (codditt, es_codpco, es_coddit, es_conto));
insert into tabditt values ('DEMO', 'Ditta dimostrativa'), ('ALFA', 'Alfa S.p.A.');
insert into tabpcon values ('PC1', 'Piano dei conti CEE'), ('PC2', 'Piano dei conti ridotto');
insert into anagra values ('DEMO', 1010, 'Cassa', 'C'), ('DEMO', 2020, 'Banca', 'C'), ('DEMO', 3030, 'Cliente Rossi', 'S'), ('ALFA', 1010, 'Cassa Alfa', 'C');
insert into anagpc values ('PC1', 1010, 'Cassa contanti'), ('PC1', 4040, 'Ricavi'), ('PC2', 5050, 'Costi');
insert into esconti values ('DEMO', '', 'DEMO', 1010), ('DEMO', 'PC1', '', 4040), ('DEMO', 'PC2', '', 5050), ('ALFA', '', 'ALFA', 1010);
