using System;
using RCB.DataAccess;

namespace DataAccess.Tests
{
    /// <summary>
    /// Builds contracts the way Contract Entry does: a customer, then one monthly line with its
    /// own price and the account overrides (the host stand-in's SOP_Get_Line_Accounts gives none).
    /// </summary>
    internal static class Contracts
    {
        public static void SaveSetup(Host host)
        {
            host.Session.Options.Save(host.Session.Options.New());
        }

        public static RCBContractLine AddLine(RCBContract contract, decimal unitPrice)
        {
            RCBContractLine line = contract.Lines.Add();
            line.ItemNumber = "SUPPORT-STD";
            line.UnitOfMeasureId = "Month";
            line.SalesAccount = "000-4100-00";
            line.MarkdownAccount = "000-4150-00";
            line.CostOfSalesAccount = "000-5100-00";
            line.IsContractPrice = true;
            line.UnitPrice = unitPrice;
            line.LineBillingFrequency = BillingFrequency.Monthly;
            line.BillingDay = BillingDay.Day1;
            line.BillingStartDate = new DateTime(2024, 1, 1);
            return line;
        }

        public static RCBContract Saved(Host host, string customerNumber)
        {
            RCBContract contract = host.Session.Contracts.New(true);
            contract.CustomerNumber = customerNumber;
            AddLine(contract, 30m);
            host.Session.Contracts.Save(contract);
            return contract;
        }
    }
}
