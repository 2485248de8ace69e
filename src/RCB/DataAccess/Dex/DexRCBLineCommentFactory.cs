/*
 * Creates, loads and saves line comments in the ME_LINE_CMT_WORK_HIST table through a
 * DexDataAdapter on the DocNum_DocTyp_ComSeq_LineSeq_KEY1 key. Load pins all four key fields to
 * single values. The caller supplies the contract number and line sequence, while SOP type and
 * component sequence are fixed at zero. Load requires exactly one match. Save calls Update, throws
 * only on non-blank column 0 error text, and then accepts changes.
 */
using System.Data;
using Jalvanix.DexToNET;

namespace RCB.DataAccess.Dex
{
    public class DexRCBLineCommentFactory : RCBLineCommentFactory
    {
        private DexRCBDataSession _rcbSession;

        public DexRCBLineCommentFactory(DexRCBDataSession rcbSession)
        {
            _rcbSession = rcbSession;
        }

        public override RCBDataSession RCBDataSession
        {
            get { return (_rcbSession); }
        }

        public override RCBLineComment New()
        {
            RCBLineComment lineComment;

            DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_LINE_CMT_WORK_HIST"];
            DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

            // Load all fields.
            dexDataAdapter.SelectFields.AddAll();

            dexDataAdapter.SelectKey = dexTable.Keys["DocNum_DocTyp_ComSeq_LineSeq_KEY1"];

            DataTable factoryTable = dexDataAdapter.GetData(DataOrder.Ascending, 0);

            // A blank row goes onto the fetched table, and the comment is bound to row 0.
            DataRow newRow = factoryTable.NewRow();
            factoryTable.Rows.Add(newRow);

            lineComment = new DexRCBLineComment(this, factoryTable, 0);

            return (lineComment);
        }

        public override RCBLineComment Load(string contractNumber, int lineSequence)
        {
            RCBLineComment lineComment;

            DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_LINE_CMT_WORK_HIST"];
            DexDataAdapter dexDataAdapter = new DexDataAdapter(dexTable);

            // Load all fields.
            dexDataAdapter.SelectFields.AddAll();

            dexDataAdapter.SelectKey = dexTable.Keys["DocNum_DocTyp_ComSeq_LineSeq_KEY1"];

            DexTableField dexField = dexTable.Fields["SOP Number"];
            // The contract number is matched against the SOP Number field.
            dexDataAdapter.RangeStartValues[dexField].Value = contractNumber;
            dexDataAdapter.RangeEndValues[dexField].Value = contractNumber;

            dexField = dexTable.Fields["Line Item Sequence"];
            dexDataAdapter.RangeStartValues[dexField].Value = lineSequence;
            dexDataAdapter.RangeEndValues[dexField].Value = lineSequence;

            dexField = dexTable.Fields["SOP Type"];
            // SOP Type is fixed at 0 as a short, so only comments stored with type 0 fall inside
            // the range.
            dexDataAdapter.RangeStartValues[dexField].Value = (short)0;
            dexDataAdapter.RangeEndValues[dexField].Value = (short)0;

            dexField = dexTable.Fields["Component Sequence"];
            // Component Sequence is fixed at 0, so comments with any other component sequence fall
            // outside the range.
            dexDataAdapter.RangeStartValues[dexField].Value = 0;
            dexDataAdapter.RangeEndValues[dexField].Value = 0;


            DataTable factoryTable = dexDataAdapter.GetDataByRange(DataOrder.Ascending);

            // Zero or several matches raise RCBIdDoesNotExistException.
            if (factoryTable.Rows.Count != 1)
            {
                throw new RCBIdDoesNotExistException();
            }

            lineComment = new DexRCBLineComment(this, factoryTable, 0);

            return (lineComment);
        }

        public override void Save(RCBLineComment lineComment)
        {
            DexTable dexTable = _rcbSession.DexApp.Products[RCBConstants.DexRCBProductId].Tables["ME_LINE_CMT_WORK_HIST"];
            DexKey dexKey = dexTable.Keys["DocNum_DocTyp_ComSeq_LineSeq_KEY1"];

            DexDataAdapter dataAdapter = new DexDataAdapter(dexTable);

            // Load all of the fields.
            dataAdapter.SelectFields.AddAll();

            int rowsAffected = dataAdapter.Update(lineComment.DataTable, dexKey);

            // A count other than one throws only when column 0 of row 0 has non-blank error text;
            // otherwise the changes are accepted.
            if (rowsAffected != 1)
            {
                string errorMessage = lineComment.DataTable.Rows[0].GetColumnError(0);
                if (errorMessage != null && errorMessage.Trim().Length > 0)
                {
                    throw new RCBDataException("", errorMessage);
                }
            }

            lineComment.DataTable.AcceptChanges();
        }
    }


}
