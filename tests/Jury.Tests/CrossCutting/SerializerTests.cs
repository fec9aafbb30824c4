using System.Data;
using System.Xml.Linq;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Xunit;

namespace Jury.Tests.CrossCutting
{
    public class SerializerTests
    {
        [Fact]
        public void ToXML_and_LoadXML_carry_the_record_and_its_DBSynch_copy()
        {
            var status = JurorStatus.CreateNew();
            status.Id = 4;
            status.Description = "Excused";
            status.UpdateDBCopy();
            status.Description = "Excused - medical";

            var copy = JurorStatus.LoadXML(status.ToXML());

            Assert.Equal(4, copy.Id);
            Assert.Equal("Excused - medical", copy.Description);
            Assert.Equal("Excused", copy.DBSynch.Description);
            Assert.Null(copy.DBSynch.DBSynch);
        }

        [Fact]
        public void ToXML_leaves_out_the_parent_back_reference_of_a_child()
        {
            var batch = new PaymentBatch { Id = 9 };
            batch.PaymentChecks.Add(new PaymentCheck { Id = 3, PaymentBatch = batch });

            var copy = PaymentBatch.LoadXML(batch.ToXML());

            Assert.Equal(3, Assert.Single(copy.PaymentChecks).Id);
            Assert.Null(copy.PaymentChecks[0].PaymentBatch);
        }

        [Fact]
        public void Audit_values_hold_every_stored_field_by_name_and_no_DBSynch()
        {
            var status = JurorStatus.CreateNew();
            status.Description = "Excused";
            status.UpdateDBCopy();

            var values = XElement.Parse(FastSerialize.SerializeObject(status, "JurorStatus", TypeAccessor.Create(status.GetType())));

            Assert.Equal("JurorStatus", values.Name.LocalName);
            Assert.Equal("Excused", values.Element("Description").Value);
            Assert.Equal("", values.Element("ModifyDate").Value);
            Assert.Null(values.Element("DBSynch"));
        }

        [Fact]
        public void Report_data_table_survives_the_trip_as_bytes()
        {
            var table = new DataTable();
            table.Columns.Add("jurorid", typeof(long));
            table.Columns.Add("name", typeof(string));
            table.Rows.Add(12L, "Smith, John");
            table.Rows.Add(13L, null);

            var copy = DataTableConverter.ConvertByteArrayToDataTable(DataTableConverter.ConvertDataTableToByteArray(table));

            Assert.Equal(typeof(long), copy.Columns["jurorid"].DataType);
            Assert.Equal("Smith, John", copy.Rows[0]["name"]);
            Assert.Equal(System.DBNull.Value, copy.Rows[1]["name"]);
            Assert.Null(DataTableConverter.ConvertDataTableToByteArray(null));
        }
    }
}
