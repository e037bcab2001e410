using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// The typed DataSet LiAr.model (model*.Designer.cs).
    /// </summary>
    public class ModelDataSetTests
    {
        [Fact]
        public void NewModelBuildsTablesAndNestedRelations()
        {
            model ds = new model();

            Assert.Equal(21, ds.Tables.Count);
            Assert.NotNull(ds.Tables["globalparams"]);
            Assert.Equal(14, ds.Relations.Count);
            Assert.All(ds.Relations.Cast<DataRelation>(), r => Assert.True(r.Nested));
        }

        [Fact]
        public void ReadsModelDocumentIntoTypedRows()
        {
            const string xml =
                "<model>" +
                "<header><caption>Test model</caption><name>T1</name><version>1.0</version>" +
                "<info>i</info><support>s</support><website>w</website></header>" +
                "<boxtypes><boxtype><caption>Box</caption><name>B1</name><nextpivot>0 0.3</nextpivot>" +
                "<centerofmass>0 0.15</centerofmass><weight>12.5</weight>" +
                "<source><name>S1</name><point>0 0.1</point><angles>0</angles><sourcetype>0</sourcetype></source>" +
                "<boxtype_drawing><boxtype_draw_point>0 0</boxtype_draw_point>" +
                "<boxtype_draw_point>0.5 0</boxtype_draw_point><boxtype_draw_point>0.5 0.3</boxtype_draw_point>" +
                "</boxtype_drawing></boxtype></boxtypes>" +
                "</model>";
            model ds = new model();

            ds.ReadXml(new StringReader(xml));

            Assert.Equal("Test model", ((model.headerRow)ds.Tables["header"].Rows[0]).caption);
            model.boxtypeRow box = (model.boxtypeRow)ds.Tables["boxtype"].Rows[0];
            Assert.Equal(12.5m, box.weight);
            Assert.Equal("0 0.1", box.GetsourceRows().Single().point);
            Assert.Equal(new[] { "0 0", "0.5 0", "0.5 0.3" },
                box.Getboxtype_drawingRows().Single().Getboxtype_draw_pointRows().Select(p => p.boxtype_draw_point_value));
        }
    }
}
