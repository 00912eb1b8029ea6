/*
 * Maps the event database to business objects for a Windows Forms app. Each public method opens
 * its own MySQL connection from the shared helper's connection string, runs one parameterized
 * statement or a loop of inserts, and closes the connection. Read methods fill lists by column
 * position, write methods report success as a bool, and the competitor lookup returns an id. Any
 * exception is shown in a message box and swallowed, so callers get an empty or partial list,
 * false, or 0 instead of an exception. The link tables c2p, e2c, m2e and participante are keyed by
 * event, then category, then stage and marker or vehicle and competitor, so callers pass the
 * parent ids down each level.
 */
using Bralalin.Businesslogic;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Bralalin.Db {
    /// <summary>
    /// Holds no per-instance state, so every instance behaves alike and the methods can be called
    /// in any order. Link rows, however, refer to ids that the event, category, stage, marker,
    /// vehicle and competitor methods create or list.
    /// </summary>
    public class DBFactory {
        /// <summary>
        /// Created once when the class is first used and shared by every instance. Only its
        /// ConnectionString is read, and it is read again on each call.
        /// </summary>
        static DBHelper dbHelper = new DBHelper();

        /// <summary>
        /// Returns all events, highest id first, each with the name of its estado joined in.
        /// </summary>
        public List<Prova> retrieveProvas() {
            List<Prova> provas = new List<Prova>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                // The reader below reads by position, so this select list must stay in step with
                // ordinals 0 to 4: id, name, location, estado id, estado name. The left join keeps
                // an event whose estado id has no matching estado row, with a NULL name in that
                // column.
                string sql = "select prova.id, prova.nome, prova.localizacao, prova.estadoID, estado.nome from prova left join estado on estado.id = prova.estadoid order by id desc";

                MySqlCommand command = new MySqlCommand(sql, connection);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    Prova p = new Prova();
                    p.ID = reader.GetInt32(0);
                    p.Nome = reader.GetString(1);
                    p.Localizacao = reader.GetString(2);
                    p.EstadoID = reader.GetInt32(3);
                    p.Estado = reader.GetString(4);
                    provas.Add(p);
                }

                connection.Close();
            } catch (Exception ex) {
                
                // Because the error is shown here and not rethrown, callers cannot tell an empty
                // result from a failure. A read that fails partway returns the rows added before
                // the error.
                MessageBox.Show(ex.Message);
            }
            return provas;
        }

        /// <summary>
        /// Overwrites the name, location and estado of the event whose id is p.ID. The result is
        /// true only when the statement reports exactly one affected row. An unknown id gives 0
        /// rows and so false, and an error also gives false after the message box.
        /// </summary>
        public bool updateProva(Prova p) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                // The id appears only in the where clause, so this method cannot change an event's
                // id.
                string sql = "update prova set nome = @nome, localizacao = @localizacao, estadoID = @estadoID where id = @id";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@id", p.ID);
                command.Parameters.AddWithValue("@nome", p.Nome);
                command.Parameters.AddWithValue("@localizacao", p.Localizacao);
                command.Parameters.AddWithValue("@estadoID", p.EstadoID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Adds a new event. p.ID is not sent, and p is not given the new row's id, so a caller
        /// that needs it must reload, for example through retrieveProvas, which lists the highest
        /// id first.
        /// </summary>
        public bool insertProva(Prova p) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "insert into prova (nome, localizacao , estadoID) values (@nome, @localizacao, @estadoID)";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@nome", p.Nome);
                command.Parameters.AddWithValue("@localizacao", p.Localizacao);
                command.Parameters.AddWithValue("@estadoID", p.EstadoID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Removes the event row whose id is p.ID; no other member of p is read. This method issues
        /// no deletes on the link tables that carry the event id.
        /// </summary>
        public bool deleteProva(Prova p) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "delete from prova where id = @id";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@id", p.ID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Lists the categories linked to one event, sorted by category name, with each name joined
        /// in from categoria. Every returned row carries the ProvaID passed in.
        /// </summary>
        public List<C2p> retrieveC2p(int provaID) {
            List<C2p> c2ps = new List<C2p>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                // Only rows whose provaid matches are returned. The left join keeps a link whose
                // category id has no categoria row.
                string sql = "select c2p.provaid, c2p.categoriaid, categoria.nome from c2p " +
                                   "left join categoria on categoria.id = c2p.categoriaid where c2p.provaid = @provaID order by categoria.nome asc";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    C2p c = new C2p();
                    c.ProvaID = reader.GetInt32(0);
                    c.CategoriaID = reader.GetInt32(1);
                    c.Categoria = reader.GetString(2);
                    c2ps.Add(c);
                }

                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return c2ps;
        }

        /// <summary>
        /// Despite the name, this method only inserts: one c2p row per category in cat, all under
        /// provaID, on one open connection. Existing links are neither removed nor checked, so
        /// removal goes through deleteC2p. An empty list runs no statement and returns true,
        /// because status starts as true.
        /// </summary>
        public bool updateC2p(int provaID, List<Categoria> cat) {
            bool status = true;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();


                foreach (Categoria c in cat) {
                    string sql = "insert into c2p (provaID, categoriaID) values (@provaId, @categoriaID)";

                    MySqlCommand command = new MySqlCommand(sql, connection);
                    command.Parameters.AddWithValue("@provaID", provaID);
                    // Only the category's ID is used. The ANDed status turns false if any insert
                    // reports a row count other than one, yet the loop goes on with the remaining
                    // categories.
                    command.Parameters.AddWithValue("@categoriaID", c.ID);
                    // If an insert throws, the loop stops there. Rows inserted before it stay in
                    // the table, and false is returned.
                    status &= (command.ExecuteNonQuery() == 1);
                }
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
                // Forces false even when every insert before the throw succeeded, since the ANDed
                // status would still be true at that point.
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Removes the link between one event and one category. Only CategoriaID is read from c2p,
        /// and the event id comes from the argument. The result is true only for exactly one
        /// deleted row, so if the link existed twice, both rows go but false is returned.
        /// </summary>
        public bool deleteC2p(int provaID, C2p c2p) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "delete from c2p where provaid = @provaID and categoriaID = @categoriaID";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", c2p.CategoriaID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Lists the stages linked to one event and category, sorted by stage name, with both the
        /// category name and the stage name joined in. Ordinals 0 to 4 follow the select list.
        /// </summary>
        public List<E2c> retrieveE2c(int provaID, int categoriaID) {
            List<E2c> e2cs = new List<E2c>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "select e2c.provaid, e2c.categoriaid, categoria.nome, e2c.etapaid, etapa.nome from e2c " +
                                   "left join categoria on categoria.id = e2c.categoriaid " +
                                   "left join etapa on etapa.id = e2c.etapaid " +
                                   "where e2c.provaid = @provaID and e2c.categoriaID = @categoriaID order by etapa.nome asc";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    E2c e = new E2c();
                    e.ProvaID = reader.GetInt32(0);
                    e.CategoriaID = reader.GetInt32(1);
                    e.Categoria = reader.GetString(2);
                    e.EtapaID = reader.GetInt32(3);
                    e.Etapa = reader.GetString(4);
                    e2cs.Add(e);
                }

                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return e2cs;
        }

        /// <summary>
        /// Inserts one row per stage under the same event and category. As with the category links,
        /// an empty list returns true and a throw returns false, leaving earlier rows inserted.
        /// </summary>
        public bool updateE2c(int provaID, int categoriaID, List<Etapa> eta) {
            bool status = true;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();


                // The event and category are the same for every row, and only the stage id changes
                // per item.
                foreach (Etapa e in eta) {
                    string sql = "insert into e2c(provaID, categoriaID, etapaID) values (@provaId, @categoriaID, @etapaID)";

                    MySqlCommand command = new MySqlCommand(sql, connection);
                    command.Parameters.AddWithValue("@provaID", provaID);
                    command.Parameters.AddWithValue("@categoriaID", categoriaID);
                    command.Parameters.AddWithValue("@etapaID", e.ID);
                    status &= (command.ExecuteNonQuery() == 1);
                }
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Deletes the e2c row that matches the event and category arguments and e2c.EtapaID. The
        /// object's own ProvaID and CategoriaID are not used. No m2e rows for that stage are
        /// deleted here.
        /// </summary>
        public bool deleteE2c(int provaID, int categoriaID, E2c e2c) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "delete from e2c where provaid = @provaID and categoriaID = @categoriaID and etapaid = @etapaID";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                command.Parameters.AddWithValue("@etapaID", e2c.EtapaID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Returns the markers set for one event, category and stage in ascending sort value. Each
        /// carries the category, stage and marker description joined in, plus its sort number and
        /// active flag. The marker description lands in M2e.Marco.
        /// </summary>
        public List<M2e> retrieveMarco(int provaID, int categoriaID, int etapaID) {
            List<M2e> m2es = new List<M2e>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                // Ordering uses only the stored sort value, so markers that share a sort value
                // come back in no defined order between themselves.
                string sql = "select m2e.provaid, m2e.categoriaid, categoria.nome, m2e.etapaid, etapa.nome, m2e.marcoid, marco.descricao, m2e.sort, m2e.activo from m2e " +
                                   "left join categoria on categoria.id = m2e.categoriaid " +
                                   "left join etapa on etapa.id = m2e.etapaid " +
                                   "left join marco on marco.id = m2e.marcoid " +
                                   "where m2e.provaid = @provaID and m2e.categoriaID = @categoriaID and m2e.etapaID = @etapaID order by m2e.sort asc";


                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                command.Parameters.AddWithValue("@etapaID", etapaID);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    M2e m = new M2e();
                    m.ProvaID = reader.GetInt32(0);
                    m.CategoriaID = reader.GetInt32(1);
                    m.Categoria = reader.GetString(2);
                    m.EtapaID = reader.GetInt32(3);
                    m.Etapa = reader.GetString(4);
                    m.MarcoID = reader.GetInt32(5);
                    m.Marco = reader.GetString(6);
                    m.Sort = reader.GetInt32(7);
                    // GetBoolean turns the activo column into a bool. toggleActivar below flips
                    // the same column in the database.
                    m.Activo = reader.GetBoolean(8);
                    m2es.Add(m);
                }

                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return m2es;
        }

        /// <summary>
        /// Inserts one m2e row per item under the given event, category and stage, taking the
        /// marker id, sort and active flag from each item. The item's own event, category and stage
        /// ids are not used. As with the other link inserts, an empty list returns true, and
        /// existing rows are neither removed nor renumbered.
        /// </summary>
        public bool updateM2e(int provaID, int categoriaID, int etapaID, List<M2e> m2es) {
            bool status = true;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                foreach (M2e m in m2es) {
                    string sql = "insert into m2e(provaID, categoriaID, etapaID, marcoID, sort, activo) values (@provaId, @categoriaID, @etapaID, @marcoID, @sort, @active)";

                    MySqlCommand command = new MySqlCommand(sql, connection);
                    command.Parameters.AddWithValue("@provaID", provaID);
                    command.Parameters.AddWithValue("@categoriaID", categoriaID);
                    command.Parameters.AddWithValue("@etapaID", etapaID);
                    command.Parameters.AddWithValue("@marcoID", m.MarcoID);
                    command.Parameters.AddWithValue("@sort", m.Sort);
                    command.Parameters.AddWithValue("@active", m.Activo);
                    // Example: with three items, where the second insert reports 0 rows, status
                    // ends false, but the third row is still inserted.
                    status &= (command.ExecuteNonQuery() == 1);
                }
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Deletes one marker from one stage of one category of one event. The other markers keep
        /// their sort values, so a gap stays in the sequence: sorts 1, 2, 3 become 1, 3 after the
        /// second marker is removed.
        /// </summary>
        public bool deleteM2e(int provaID, int categoriaID, int etapaID, int marcoID) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "delete from m2e where provaid = @provaID and categoriaID = @categoriaID and etapaid = @etapaID and marcoID = @marcoID";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                command.Parameters.AddWithValue("@etapaID", etapaID);
                command.Parameters.AddWithValue("@marcoID", marcoID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Flips the active flag of one m2e row inside the database without reading it first, so
        /// the caller never sends the new value. MySQL's ! turns 0 into 1 and any non-zero value
        /// into 0. The result is true only when exactly one row was affected.
        /// </summary>
        public bool toggleActivar(int provaID, int categoriaID, int etapaID, int marcoID) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "update m2e set activo = !activo where provaid = @provaID and categoriaID = @categoriaID and etapaid = @etapaID and marcoID = @marcoID";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                command.Parameters.AddWithValue("@etapaID", etapaID);
                command.Parameters.AddWithValue("@marcoID", marcoID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Shifts the sort value of one m2e row by increment, up when add is true and down when it
        /// is false. Example: sort 3 with add false and increment 1 becomes 2, and with add true
        /// and increment 2 it becomes 5. Only this row changes, so swapping two markers takes one
        /// call per row, and nothing here stops two rows from ending with the same value.
        /// </summary>
        public bool updateSort(int provaID, int categoriaID, int etapaID, int marcoID, bool add, int increment) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();
                MySqlCommand command;
                // The two statements differ only in the sign. A negative increment therefore
                // reverses the direction of either branch.
                if (!add)
                    command = new MySqlCommand("update m2e set sort = sort - @inc where provaid = @provaID and categoriaID = @categoriaID and etapaid = @etapaID and marcoID = @marcoID",connection);
                else
                    command = new MySqlCommand("update m2e set sort = sort + @inc where provaid = @provaID and categoriaID = @categoriaID and etapaid = @etapaID and marcoID = @marcoID", connection);

                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                command.Parameters.AddWithValue("@etapaID", etapaID);
                command.Parameters.AddWithValue("@marcoID", marcoID);
                command.Parameters.AddWithValue("@inc", increment);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Renames a marker in the marco table by writing the descricao column. retrieveMarcos
        /// reads that column into Marco.Nome and retrieveMarco reads it into M2e.Marco, so every
        /// stage that uses this marker shows the new text.
        /// </summary>
        public bool updateMarco(int marcoID, string nome) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "update marco set descricao = @nome where id = @id";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@id", marcoID);
                command.Parameters.AddWithValue("@nome", nome);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Adds a marker with only its description. The new id is not returned, so callers reload
        /// with retrieveMarcos to find it.
        /// </summary>
        public bool addMarco(string nome) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "insert into marco (descricao) values (@nome)";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@nome", nome);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Reads every category in id order. select * is mapped by position, so the table's first
        /// column must be the integer id and the second the name; a column added in front of these
        /// would shift the mapping.
        /// </summary>
        public List<Categoria> retrieveCategorias() {
            List<Categoria> cat = new List<Categoria>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "select * from categoria order by ID asc";

                MySqlCommand command = new MySqlCommand(sql, connection);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    Categoria c = new Categoria();
                    c.ID = reader.GetInt32(0);
                    c.Nome = reader.GetString(1);
                    cat.Add(c);
                }

                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return cat;
        }


        /// <summary>
        /// Uses the same positional mapping as the category list but sorts by name. Every stage is
        /// listed, whether or not it is linked to an event.
        /// </summary>
        public List<Etapa> retrieveEtapas() {
            List<Etapa> eta = new List<Etapa>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "select * from etapa order by nome asc";

                MySqlCommand command = new MySqlCommand(sql, connection);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    Etapa e = new Etapa();
                    e.ID = reader.GetInt32(0);
                    e.Nome = reader.GetString(1);
                    eta.Add(e);
                }

                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return eta;
        }


        /// <summary>
        /// Lists all markers by description, reading the second column into Marco.Nome under the
        /// same positional rule.
        /// </summary>
        public List<Marco> retrieveMarcos() {
            List<Marco> mar = new List<Marco>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "select * from marco order by descricao asc";

                MySqlCommand command = new MySqlCommand(sql, connection);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    Marco m = new Marco();
                    m.ID = reader.GetInt32(0);
                    m.Nome = reader.GetString(1);
                    mar.Add(m);
                }

                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return mar;
        }


        /// <summary>
        /// Renames a stage in its own table. e2c and m2e refer to the stage by id, so the names
        /// joined into their lists follow the change.
        /// </summary>
        public bool updateEtapa(int etapaID, string nome) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "update etapa set nome = @nome where id = @id";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@id", etapaID);
                command.Parameters.AddWithValue("@nome", nome);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Adds a stage by name only, and the new id is not returned.
        /// </summary>
        public bool addEtapa(string nome) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "insert into etapa (nome) values (@nome)";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@nome", nome);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Lists the entrants of one event and category. Each row pairs a competitor with a vehicle
        /// and an estado, with all three names joined in.
        /// </summary>
        public List<Participante> retrieveParticipante(int provaID, int categoriaID) {
            List<Participante> partis = new List<Participante>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                // veiculo.nome * 1 makes MySQL convert the vehicle name to a number before
                // sorting, so names 2, 10 and 9 come back as 2, 9, 10 rather than the text order
                // 10, 2, 9. The estado column of participante holds a value matched against
                // estado.id.
                string sql = "select participante.provaid, participante.categoriaid, categoria.nome, participante.concorrentid, concorrente.nome, participante.veiculoid, veiculo.nome, participante.estado, estado.nome from participante " +
                                            "left join categoria on categoria.id = participante.categoriaid " +
                                            "left join concorrente on concorrente.id = participante.concorrentid " +
                                            "left join veiculo on veiculo.id = participante.veiculoid " +
                                            "left join  estado on estado.id = participante.estado " +
                                            "where participante.provaid = @provaID and participante.categoriaID = @categoriaID order by veiculo.nome * 1 asc";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    Participante p = new Participante();
                    p.ProvaID = reader.GetInt32(0);
                    p.CategoriaID = reader.GetInt32(1);
                    p.Categoria = reader.GetString(2);
                    p.ConcorrenteID = reader.GetInt32(3);
                    p.Concorrente = reader.GetString(4);
                    p.VeiculoID = reader.GetInt32(5);
                    p.Veiculo = reader.GetString(6);
                    // Column 7 is the raw estado value that toggleEstado switches, and column 8 is
                    // its joined name.
                    p.EstadoID = reader.GetInt32(7);
                    p.Estado = reader.GetString(8);
                    partis.Add(p);
                }

                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return partis;
        }

        /// <summary>
        /// Inserts each entrant with the vehicle, competitor and estado taken from the list item,
        /// under the given event and category. An empty list returns true, and a throw stops the
        /// loop with earlier rows kept and returns false.
        /// </summary>
        public bool updateParticipante(int provaID, int categoriaID, List<Participante> partis) {
            bool status = true;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                foreach (Participante p in partis) {
                    string sql = "insert into participante(provaID, categoriaID, veiculoID, concorrentID, estado) values (@provaId, @categoriaID, @veiculoID, @concorrenteID, @estado)";

                    MySqlCommand command = new MySqlCommand(sql, connection);
                    command.Parameters.AddWithValue("@provaID", provaID);
                    command.Parameters.AddWithValue("@categoriaID", categoriaID);
                    command.Parameters.AddWithValue("@veiculoID", p.VeiculoID);
                    command.Parameters.AddWithValue("@concorrenteID", p.ConcorrenteID);
                    // The item's EstadoID is written as given. Whatever it is, the first
                    // toggleEstado call sets it to 2 unless it is already 2.
                    command.Parameters.AddWithValue("@estado", p.EstadoID);
                    status &= (command.ExecuteNonQuery() == 1);
                }
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Removes one entrant row identified by event, category, vehicle and competitor together.
        /// The competitor and vehicle rows in their own tables stay.
        /// </summary>
        public bool deleteParticipante(int provaID, int categoriaID, int veiculoID, int concorrenteID) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "delete from participante where provaid = @provaID and categoriaID = @categoriaID and veiculoid = @veiculoID and concorrentid = @concorrenteID";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                command.Parameters.AddWithValue("@veiculoID", veiculoID);
                command.Parameters.AddWithValue("@concorrenteID", concorrenteID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Switches the entrant's estado in one statement: a stored 2 becomes 4, and any other
        /// value, 4 included, becomes 2. Example: 2 goes to 4, then back to 2, and a row that
        /// started at 1 goes to 2 on the first call. The result is true only when exactly one row
        /// was affected.
        /// </summary>
        public bool toggleEstado(int provaID, int categoriaID, int veiculoID, int concorrenteID) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "update participante set estado = case when estado = 2 then 4 else 2 end where provaid = @provaID and categoriaID = @categoriaID and veiculoID = @veiculoID and concorrentID = @concorrenteID";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@provaID", provaID);
                command.Parameters.AddWithValue("@categoriaID", categoriaID);
                command.Parameters.AddWithValue("@veiculoID", veiculoID);
                command.Parameters.AddWithValue("@concorrenteID", concorrenteID);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return status;
        }

        /// <summary>
        /// Lists all vehicles, sorted numerically through nome*1 in the same way as the entrant
        /// list, so both lists show vehicles in matching order.
        /// </summary>
        public List<Veiculo> retrieveVeiculos() {
            List<Veiculo> vei = new List<Veiculo>();
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();

                string sql = "select * from veiculo order by nome*1 asc";

                MySqlCommand command = new MySqlCommand(sql, connection);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read()) {
                    Veiculo v = new Veiculo();
                    v.ID = reader.GetInt32(0);
                    v.Nome = reader.GetString(1);
                    vei.Add(v);
                }

                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }
            return vei;
        }

        /// <summary>
        /// Returns the id of the competitor with this exact name, first creating the competitor
        /// when none is found. Calling it twice with the same name therefore yields the same id
        /// instead of a second row. 0 means the lookup or the insert failed and the message was
        /// shown.
        /// </summary>
        public int findConcorrente(string nome) {
            int id = 0;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();
                string sql = "select id from concorrente where nome = @nome";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@nome", nome);
                MySqlDataReader reader = command.ExecuteReader();
                // Only the first matching row is read, so when several competitors share the name,
                // the first one returned wins.
                if (reader.Read()) {
                    id = reader.GetInt32(0);
                }
                // The reader must be closed before another command runs on this connection,
                // because a MySQL connection serves only one open reader at a time.
                reader.Close();
                // A missing name leaves id at 0, and any id of 0 or below is treated as not found.
                if (id <= 0) {
                    command = new MySqlCommand("insert into concorrente (nome) values (@nome)", connection);
                    command.Parameters.AddWithValue("@nome", nome);
                    command.ExecuteNonQuery();

                    // The new id is read back by a second select on the same name, not taken from
                    // the insert itself.
                    command = new MySqlCommand("select id from concorrente where nome = @nome", connection);
                    command.Parameters.AddWithValue("@nome", nome);
                    reader = command.ExecuteReader();
                    if (reader.Read()) {
                        id = reader.GetInt32(0);
                    }
                }
                // Closes whichever reader was opened last: the second one after an insert, or the
                // already closed first one otherwise.
                reader.Close();
                connection.Close();

            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }

            return id;
        }


        /// <summary>
        /// Renames a vehicle. Since both vehicle lists sort by the name as a number, a new name can
        /// move the vehicle to another place in those lists.
        /// </summary>
        public bool updateVeiculo(int veiculoID, string nome) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();
                string sql = "update veiculo set nome = @nome where id = @id";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@id", veiculoID);
                command.Parameters.AddWithValue("@nome", nome);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }

            return status;
        }

        /// <summary>
        /// Adds a vehicle by name only. Unlike findConcorrente for competitors, no check for an
        /// existing row with the same name is made here, and the new id is not returned.
        /// </summary>
        public bool addVeiculo(string nome) {
            bool status = false;
            try {
                MySqlConnection connection = new MySqlConnection(dbHelper.ConnectionString);
                connection.Open();
                string sql = "insert into veiculo (nome) values (@nome)";

                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@nome", nome);
                status = command.ExecuteNonQuery() == 1;
                connection.Close();
            } catch (Exception ex) {
                
                MessageBox.Show(ex.Message);
            }

            return status;
        }

    }
}
