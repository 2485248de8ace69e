/*
 * Supplies Dex-backed data to a contract line. The default non-inventory unit of measure is a
 * message of the main product, looked up through the EACH constant. Item defaults come from a
 * generated Dex script that calls GetItemDefaults with the line's item, quantity, price level,
 * site, unit of measure and currency. The script returns eight values, which an ArrayDataHandler
 * collects by position and which are then copied into an ItemDefaults object.
 */
using System;
using System.Data;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Handlers;

namespace RCB.DataAccess.Dex
{
    public class DexRCBContractLine : RCBContractLine
    {
        internal DexRCBContractLine(RCBContractFactory factory, RCBContract contract, DataTable table, int tableRowIndex)
            : base(factory, contract, table, tableRowIndex)
        {
        }

        protected override string GetDefaultNonInventoryUnitOfMeasureId()
        {
            // The cast requires the factory's session to be a DexRCBDataSession; any other session
            // type makes it throw InvalidCastException.
            DexRCBDataSession session = (DexRCBDataSession)this.Factory.RCBDataSession;
            DexApplication dexApp = session.DexApp;

            // The EACH constant's value is unboxed as int and narrowed to short to index the main
            // product's messages. The message text becomes the unit of measure id.
            return (dexApp.MainProduct.Messages[(short)(int)dexApp.MainProduct.Constants["EACH"].Value].ToString());
        }

        protected override ItemDefaults GetItemDefaults()
        {
            DexRCBDataSession session = (DexRCBDataSession)this.Factory.RCBDataSession;
            DexApplication dapApp = session.DexApp;

            ItemDefaults itemDefaults = new ItemDefaults();

            // Sized 8 to hold the eight return statements added below, in the same order the Get
            // calls read them back.
            ArrayDataHandler arrayHandler = new ArrayDataHandler(8);
            using (DexScript script = dapApp.CreateScript(arrayHandler))
            {
                // These locals receive the output arguments of GetItemDefaults and are then
                // returned.
                script.Locals.Add("lException", DexPrimitiveDataType.String);
                script.Locals.Add("lPriceLevel", DexPrimitiveDataType.String);
                script.Locals.Add("lUnitPrice", DexPrimitiveDataType.Currency);
                script.Locals.Add("lOrigUnitPrice", DexPrimitiveDataType.Currency);
                script.Locals.Add("lUnitCost", DexPrimitiveDataType.Currency);
                script.Locals.Add("lOrigUnitCost", DexPrimitiveDataType.Currency);
                script.Locals.Add("lQtyInBaseUofM", DexPrimitiveDataType.Currency);
                script.Locals.Add("lUnitOfMeasure", DexPrimitiveDataType.String);

				// Important!!! We need to force the UOFM id being passed to GP to be the UOFM id this component knows about.
				script.Append("set lUnitOfMeasure to ");
				// String values spliced into the script go through AppendEscapedString, while
				// fixed script text uses Append.
				script.AppendEscapedString(this.UnitOfMeasureId);
				script.Append(";\r\n");

                script.Append("call GetItemDefaults, \r\n");
                script.AppendEscapedString(this.ItemNumber); script.Append(",");
                // The quantity goes through the script's decimal Append, which writes it in the
                // invariant culture, so the decimal separator is always a period.
                script.Append(this.ItemQuantity); script.Append(",");
                script.AppendEscapedString(this.PriceLevelId); script.Append(",");
                script.AppendEscapedString(this.SiteId); script.Append(",");
                script.AppendEscapedString(this.UnitOfMeasureId); script.Append(",");
                script.AppendEscapedString(this.CurrencyId); script.Append(", \r\n");
                // The eight locals follow the six inputs so GetItemDefaults can fill them. Their
                // order here matches the return statements below.
                script.Append(" lException,lPriceLevel,lUnitPrice,lOrigUnitPrice,lUnitCost,lOrigUnitCost,lQtyInBaseUofM,lUnitOfMeasure;\r\n");

                // Return statements are emitted for indexes 0 to 7, and arrayHandler stores them
                // in that order.
                script.AddStringReturnStatement("lException");
                script.AddStringReturnStatement("lPriceLevel");
                script.AddCurrencyReturnStatement("lUnitPrice");
                script.AddCurrencyReturnStatement("lOrigUnitPrice");
                script.AddCurrencyReturnStatement("lUnitCost");
                script.AddCurrencyReturnStatement("lOrigUnitCost");
                script.AddCurrencyReturnStatement("lQtyInBaseUofM");
                script.AddStringReturnStatement("lUnitOfMeasure");

                // The script executes against the product with the RCB Dex product id.
                script.Execute(dapApp.Products[RCBConstants.DexRCBProductId]);

                // Index 0 holds the exception text from the script; it is copied as is and not
                // checked here.
                itemDefaults.ExceptionMessage = arrayHandler.GetString(0);
                itemDefaults.PriceLevelId = arrayHandler.GetString(1);
                itemDefaults.UnitPrice = arrayHandler.GetDecimal(2);
                itemDefaults.OriginatingUnitPrice = arrayHandler.GetDecimal(3);
                itemDefaults.UnitCost = arrayHandler.GetDecimal(4);
                itemDefaults.OriginatingUnitCost = arrayHandler.GetDecimal(5);
                itemDefaults.QuantityInBaseUnitOfMeasure = arrayHandler.GetDecimal(6);
                itemDefaults.UnitOfMeasureId = arrayHandler.GetString(7);
            }

            return (itemDefaults);
        }
    }
}
