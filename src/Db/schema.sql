-- Tables read and written by DBFactory. Link tables are keyed by all their ids, since the program
-- keys its lists by them.
create table if not exists estado (
  id int not null primary key,
  nome varchar(50) not null
);

create table if not exists prova (
  id int not null auto_increment primary key,
  nome varchar(100) not null,
  localizacao varchar(100) not null default '',
  estadoID int
);

create table if not exists categoria (
  id int not null auto_increment primary key,
  nome varchar(100) not null
);

create table if not exists c2p (
  provaid int not null,
  categoriaid int not null,
  primary key (provaid, categoriaid)
);

create table if not exists etapa (
  id int not null auto_increment primary key,
  nome varchar(100) not null
);

create table if not exists e2c (
  provaid int not null,
  categoriaid int not null,
  etapaid int not null,
  primary key (provaid, categoriaid, etapaid)
);

create table if not exists marco (
  id int not null auto_increment primary key,
  descricao varchar(100) not null
);

create table if not exists m2e (
  provaid int not null,
  categoriaid int not null,
  etapaid int not null,
  marcoid int not null,
  sort int not null,
  activo tinyint(1) not null,
  primary key (provaid, categoriaid, etapaid, marcoid)
);

create table if not exists veiculo (
  id int not null auto_increment primary key,
  nome varchar(100) not null
);

create table if not exists concorrente (
  id int not null auto_increment primary key,
  nome varchar(100) not null
);

create table if not exists participante (
  provaid int not null,
  categoriaid int not null,
  veiculoid int not null,
  concorrentid int not null,
  estado int,
  primary key (provaid, categoriaid, veiculoid, concorrentid)
);

insert ignore into estado (id, nome) values (2, 'Activo'), (4, 'Inactivo');
insert ignore into categoria (id, nome) values (1, 'Motos'), (2, 'Quads'), (3, 'Carros'), (4, 'Camiões');
