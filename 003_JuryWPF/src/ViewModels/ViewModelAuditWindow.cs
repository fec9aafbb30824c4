/*
 * Builds field-level audit rows grouped by table for an audit window. The constructor sends the
 * table names and their ids to the venire service, then BuildTables matches the returned audits to
 * each requested name without regard to case. For each audit, the old and new XML snapshots are
 * parsed into field elements, and each row is labeled with a timestamp, a descriptive header, the
 * record id, the action and the user. User names are looked up once per user id through a
 * dictionary shared by the whole build, and tables that yield no rows are left out.
 */
namespace Jury.WPF.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using Jury.Domain.Entities;
    using Jury.ServiceAgent;
    using Jury.WPF.ClientServices;
    using Jury.WPF.Utility;

    internal class ViewModelAuditWindow : ViewModelBase, INotifyPropertyChanged
    {
        #region Fields

        private ObservableCollection<AuditTable> _tables;

        #endregion Fields

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Public Properties

        public ObservableCollection<AuditTable> Tables
        {
            get
            {
                return this._tables;
            }

            set
            {
                this._tables = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("Tables"));
            }
        }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// The keys give the tables and their display order, in the dictionary's enumeration order;
        /// the whole dictionary goes to the service.
        /// </summary>
        public ViewModelAuditWindow(Dictionary<string, List<long>> tables)
        {
            this.BuildTables(ServiceLocator.VenireService.GetAuditsByTableNameAndIds(tables), tables.Select(x => x.Key));
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// The result is written to the field rather than the property, so no change notification
        /// is raised while the constructor runs.
        /// </summary>
        private void BuildTables(IEnumerable<Audit> audits, IEnumerable<string> tables)
        {
            var userNames = new Dictionary<long, string>();
            var tablesCollection = new ObservableCollection<AuditTable>();
            foreach (var name in tables)
            {
                // Names are compared in upper case, so "PoolGroup" matches "POOLGROUP".
                var items = audits.Where(x => x.TableName.ToUpper() == name.ToUpper()).SelectMany(x => GetAuditItems(x, name, userNames)).ToList();
                if (items.Count > 0)
                {
                    tablesCollection.Add(new AuditTable { TableName = name, Items = items });
                }
            }
            this._tables = tablesCollection;
        }

        /// <summary>
        /// Returns an empty list when neither snapshot has content. Otherwise the creator's name is
        /// taken from the cache, or is fetched and cached, with an "unknown: userid = n" fallback
        /// when no user is found. A creator id of 0 or less gives an empty user name.
        /// </summary>
        private IEnumerable<AuditItem> GetAuditItems(Audit item, string tableName, Dictionary<long, string> names)
        {
            IEnumerable<AuditItem> auditItems = new List<AuditItem>();
            var oldValues = this.GetXElementFromString(item.OldValue, tableName);
            var newValues = this.GetXElementFromString(item.NewValue, tableName);
            if (oldValues != null || newValues != null)
            {
                if (item.CreateByUserId > 0 && !names.ContainsKey(item.CreateByUserId))
                {
                    User usr = Singleton.GetUserByID(item.CreateByUserId);

                    var un = string.Format("unknown: userid = {0}", item.CreateByUserId);
                    if (usr != null)
                    {
                        un = usr.UserName.NullSafeTrim();
                    }

                    names.Add(item.CreateByUserId, un);
                }

                string actionUser = item.CreateByUserId > 0 ? names[item.CreateByUserId] : string.Empty;

                string tableHeader = GetTableDisplayHeader(tableName, oldValues, newValues);

                // The label is the timestamp, then the header (which ends in " - " when present),
                // then the record id (0 when null), then the action and the user, separated by " -
                // ".
                string auditDisplay = item.CreateDate.ToString("yyyy-MM-dd HH:mm:ss") + " : " + tableHeader + (item.TableId ?? 0) + " - " + item.Action + " - " + actionUser;

                // For an update, each old field is paired with the new field of the same name. If
                // a field exists only in the old values, To is left null.
                if (oldValues != null && newValues != null && oldValues.Count() > 0 && newValues.Count() > 0)
                {
                    auditItems = oldValues.Select(x => new AuditItem
                    {
                        Field = x.Name.LocalName,
                        From = x.Value,
                        To = newValues.FirstOrDefault(y => y.Name == x.Name)?.Value,
                        Id = item.TableId.GetValueOrDefault(),
                        AuditDisplay = auditDisplay + " - " + string.Join(", ", oldValues.Select(y => y.Name.LocalName).ToArray())
                    });
                }
                else if (oldValues != null)
                {
                    // Only an old snapshot is present, so To stays null on every row.
                    auditItems = oldValues.Select(x => new AuditItem { Field = x.Name.LocalName, From = x.Value, Id = item.TableId.GetValueOrDefault(), AuditDisplay = auditDisplay });
                }
                else if (newValues != null)
                {
                    // Only a new snapshot is present, so From stays null.
                    auditItems = newValues.Select(x => new AuditItem { Field = x.Name.LocalName, To = x.Value, Id = item.TableId.GetValueOrDefault(), AuditDisplay = auditDisplay });
                }
            }
            return auditItems;
        }

        /// <summary>
        /// Prefers the new values and falls back to the old ones. A pool group is labeled by its
        /// groupnumber field and every other table by its description field, each cut by Left(50).
        /// A non-empty header gets a trailing " - ".
        /// </summary>
        private string GetTableDisplayHeader(string tableName, IEnumerable<XElement> oldValues, IEnumerable<XElement> newValues)
        {
            //the common table headers will be description
            //pull out from the audit element
            string result = string.Empty;
            IEnumerable<XElement> source = newValues;
            if (source == null)
            {
                source = oldValues;
            }

            if (source == null)
            {
                return string.Empty;
            }

            string tableName1 = tableName.NullSafeTrimToLower();

            switch (tableName1)
            {
                case "poolgroup":
                    result = source.FirstOrDefault(t => t.Name != null && t.Name.LocalName.NullSafeTrimToLower() == "groupnumber")?.Value.Left(50);
                    break;

                default:
                    result = source.FirstOrDefault(t => t.Name != null && t.Name.LocalName.NullSafeTrimToLower() == "description")?.Value.Left(50);
                    break;
            }

            if (result.IsEmpty() == false)
            {
                result += " - ";
            }

            return result;
        }

        /// <summary>
        /// Blank input gives null, while a root with no child elements gives an empty list, which
        /// is why the pairing branch also checks counts. Children whose name equals the table name
        /// exactly, with no namespace, are dropped.
        /// </summary>
        private IEnumerable<XElement> GetXElementFromString(string values, string tableName)
        {
            IEnumerable<XElement> list;
            if (!string.IsNullOrWhiteSpace(values))
            {

                using (StringReader sr = new StringReader(values))
                {
                    list = XElement.Load(XmlReader.Create(sr)).Elements().Where(x => x.Name != tableName).ToList();
                }
            }
            else
            {
                return null;
            }
            return list;
        }

        #endregion Private Methods
    }
}
