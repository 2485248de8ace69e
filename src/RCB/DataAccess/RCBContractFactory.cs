using System;
using System.Collections.Generic;
using System.Data;
using RCB.DataAccess.Dex;

namespace RCB.DataAccess
{
    /// <summary>
    /// An abstract class to load and save <see cref="!:RCB.DataAccess.RCBContract">RCBContact</see> classes as well
    /// as instantiate new ones.
    /// </summary>
    public abstract class RCBContractFactory
    {
        /// <summary>
        /// The RCBDataSession to use in the operations of this factory.
        /// </summary>
        public abstract RCBDataSession RCBDataSession { get; }

        /// <summary>
        /// Creates a new <see cref="!:RCB.DataAccess.RCBContract">RCBContact</see> class.
        /// </summary>
        /// <param name="autoGenerateContractNumber">Indicates whether Dex should automatically assign the next
        /// contract number after the RCBContract is saved. Depending on GP setup options a contractnumber may or may not
        /// already be assigned to the ContractNumber property.</param>
        /// <returns>A new RCBContract class.</returns>
        public abstract RCBContract New(bool autoGenerateContractNumber);

        public abstract RCBContract Load(string contractNumber);

        public RCBContract LoadFirstContract(ContractSortBy sortIndex)
        {
            return SeekContract(SeekType.First, sortIndex, null);
        }

        /// <summary>
        /// Returns next contract in GP's sort oder based on visible GUI index.
        /// <remarks>Returns null if there is not another</remarks>
        /// </summary>
        /// <param name="contract">User is browsing, and this contract is what the user is currently looking at on their screen</param>
        /// <param name="sortIndex">GP's index# based on current visible GUI index</param>
        /// <returns></returns>
        public RCBContract LoadNextContract(RCBContract contract, ContractSortBy sortIndex)
        {
            // RCBContract contains all of the data
            return SeekContract(SeekType.Next, sortIndex, contract);
        }

        /// <summary>
        /// Returns previous contract in GP's sort oder based on visible GUI index.
        /// <remarks>Returns null if there is not another</remarks>
        /// </summary>
        /// <param name="contract">User is browsing, and this contract is what the user is currently looking at on their screen</param>
        /// <param name="sortIndex">GP's sortkey index based on visible GUI index</param>
        /// <returns></returns>
        public RCBContract LoadPreviousContract(RCBContract contract, ContractSortBy sortIndex)
        {
            // RCBContract contains all of the data
            return SeekContract(SeekType.Previous, sortIndex, contract);
        }

        /// <summary>
        /// Returns last contract in GP's sort oder based on visible GUI index.
        /// <remarks>Returns null if there is not another</remarks>
        /// </summary>
        /// <param name="sortIndex">GP's index# based on current visible GUI index</param>
        /// <returns></returns>
        public RCBContract LoadLastContract(ContractSortBy sortIndex)
        {
            return SeekContract(SeekType.Last, sortIndex, null);
        }

        public RCBContract SeekContract(SeekType seekType, ContractSortBy sortIndex, RCBContract currentContract)
        {
            // ContractSortBy is compared by reference below, so a null value cannot select any
            // ordering.
            if (sortIndex == null)
            {
                throw new ArgumentNullException("sortIndex");
            }

            if (currentContract == null)
            {
                // Next and Previous need the current contract's key values to build the WHERE
                // clause; First and Last do not.
                if (seekType == SeekType.Next || seekType == SeekType.Previous)
                {
                    throw new ArgumentNullException("currentContract");
                }
            }
         
            /*
             * The following two booleans are used to control the WHERE and ORDER BY clauses of the query.
             * The idea is that for the SeekFirst it doesn't evaluate the "where" clause at all, but does an upward sort
            * 
             * For SeekNext, it does evaluate the where clause, and sorts up.
             * For SeekPrev it evaluates the where clause, and sorts down.
             * For SeekLast it doesn't evaluate the where clause, but does a downward sort
             */
            bool seekFirstNext = false;
            bool dirForward = true;

            // First and Last skip the filter and take the top row of an ascending or descending
            // sort. Next and Previous filter to rows strictly after or before the current key,
            // then take the nearest one.
            switch (seekType)
            {
                case SeekType.First:
                    seekFirstNext = false;
                    dirForward = true;
                    break;
                case SeekType.Last:
                    seekFirstNext = false;
                    dirForward = false;
                    break;
                case SeekType.Next:
                    seekFirstNext = true;
                    dirForward = true;
                    break;
                case SeekType.Previous:
                    seekFirstNext = true;
                    dirForward = false;
                    break;
            }

            RCBContract lReturnValue; 

            try
            {
                using (IDbConnection connection = RCBDataSession.GPSession.CurrentCompany.CreateConnection())
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        string whereClause = "";

                        List<string> sortColumns = new List<string>();
                        // The next few constructs put together the WHERE (filter) clause and the ORDER BY (sort) clause of the
                        // query. This is complicated because we need to support browsing forwards and backwards in a large
                        // variety of indexes.

                        if (sortIndex == ContractSortBy.ContractClass)
                        {
                            // Each filter is a lexicographic comparison on the sort columns. The
                            // contract number is the final tie-breaker, so contracts with equal
                            // key columns are still stepped through one at a time.
                            if (seekFirstNext)
                            {
                                IDbDataParameter lContractClass = command.CreateParameter();
                                lContractClass.ParameterName = "@ContractClass";
                                lContractClass.DbType = DbType.String;
                                lContractClass.Value = currentContract.ContractClassId;
                                command.Parameters.Add(lContractClass);

                                if (dirForward)
                                {
                                    whereClause = "([ME_Contract_Class] = @ContractClass AND [ME_Contract_Number] > @ContractNumber) OR ([ME_Contract_Class] > @ContractClass)";
                                }
                                else
                                {
                                    whereClause = "([ME_Contract_Class] = @ContractClass AND [ME_Contract_Number] < @ContractNumber) OR ([ME_Contract_Class] < @ContractClass)";
                                }
                            }

                            sortColumns.Add("[ME_Contract_Class]");
                        }
                        else if (sortIndex == ContractSortBy.ContractClassCustomerNumber)
                        {
                            if (seekFirstNext)
                            {
                                IDbDataParameter lContractClass = command.CreateParameter();
                                lContractClass.ParameterName = "@ContractClass";
                                lContractClass.DbType = DbType.String;
                                lContractClass.Value = currentContract.ContractClassId;
                                command.Parameters.Add(lContractClass);

                                IDbDataParameter lCustomer = command.CreateParameter();
                                lCustomer.ParameterName = "@CustomerNumber";
                                lCustomer.DbType = DbType.String;
                                lCustomer.Value = currentContract.CustomerNumber;
                                command.Parameters.Add(lCustomer);

                                if (dirForward)
                                {
                                    whereClause = "([ME_Contract_Class] = @ContractClass AND [CUSTNMBR] = @CustomerNumber AND [ME_Contract_Number] > @ContractNumber) OR ([ME_Contract_Class] = @ContractClass AND [CUSTNMBR] > @CustomerNumber) OR ([ME_Contract_Class] > @ContractClass)";
                                }
                                else
                                {
                                    whereClause = "([ME_Contract_Class] = @ContractClass AND [CUSTNMBR] = @CustomerNumber AND [ME_Contract_Number] < @ContractNumber) OR ([ME_Contract_Class] = @ContractClass AND [CUSTNMBR] < @CustomerNumber) OR ([ME_Contract_Class] < @ContractClass)";
                                }
                            }

                            sortColumns.Add("[ME_Contract_Class]");
                            sortColumns.Add("[CUSTNMBR]");
                        }
                        else if (sortIndex == ContractSortBy.CustomerName)
                        {
                            if (seekFirstNext)
                            {
                                IDbDataParameter lCustomer = command.CreateParameter();
                                lCustomer.ParameterName = "@CustomerName";
                                lCustomer.DbType = DbType.String;
                                lCustomer.Value = currentContract.CustomerName;
                                command.Parameters.Add(lCustomer);

                                if (dirForward)
                                {
                                    whereClause = "([CUSTNAME] = @CustomerName AND [ME_Contract_Number] > @ContractNumber) OR ([CUSTNAME] > @CustomerName)";
                                }
                                else
                                {
                                    whereClause = "([CUSTNAME] = @CustomerName AND [ME_Contract_Number] < @ContractNumber) OR ([CUSTNAME] < @CustomerName)";
                                }
                            }

                            sortColumns.Add("[CUSTNAME]");
                        }
                        else if (sortIndex == ContractSortBy.CustomerNumber)
                        {
                            if (seekFirstNext)
                            {
                                IDbDataParameter lCustomer = command.CreateParameter();
                                lCustomer.ParameterName = "@CustomerNumber";
                                lCustomer.DbType = DbType.String;
                                lCustomer.Value = currentContract.CustomerNumber;
                                command.Parameters.Add(lCustomer);

                                if (dirForward)
                                {
                                    whereClause = "([CUSTNMBR] = @CustomerNumber AND [ME_Contract_Number] > @ContractNumber) OR ([CUSTNMBR] > @CustomerNumber)";
                                }
                                else
                                {
                                    whereClause = "([CUSTNMBR] = @CustomerNumber AND [ME_Contract_Number] < @ContractNumber) OR ([CUSTNMBR] < @CustomerNumber)";
                                }
                            }

                            sortColumns.Add("[CUSTNMBR]");
                        }
                        else if (sortIndex == ContractSortBy.NextDateContractClass)
                        {
                            if (seekFirstNext)
                            {
                                IDbDataParameter lNextBillDate = command.CreateParameter();
                                lNextBillDate.ParameterName = "@NextBillDate";
                                lNextBillDate.DbType = DbType.Date;
                                lNextBillDate.Value = currentContract.NextBilledDate;
                                command.Parameters.Add(lNextBillDate);

                                IDbDataParameter lContractClass = command.CreateParameter();
                                lContractClass.ParameterName = "@ContractClass";
                                lContractClass.DbType = DbType.String;
                                lContractClass.Value = currentContract.ContractClassId;
                                command.Parameters.Add(lContractClass);

                                if (dirForward)
                                {
                                    // Three OR terms express a tuple comparison (date, class,
                                    // number) > (current date, current class, current number). For
                                    // example, same date and class with a larger number qualifies;
                                    // a later date qualifies whatever the class.
                                    whereClause = "([ME_Next_Billed_Date] = @NextBillDate AND [ME_Contract_Class] = @ContractClass AND [ME_Contract_Number] > @ContractNumber) OR ([ME_Next_Billed_Date] = @NextBillDate AND [ME_Contract_Class] > @ContractClass) OR ([ME_Next_Billed_Date] > @NextBillDate) ";
                                }
                                else
                                {
                                    whereClause = "([ME_Next_Billed_Date] = @NextBillDate AND [ME_Contract_Class] = @ContractClass AND [ME_Contract_Number] < @ContractNumber) OR ([ME_Next_Billed_Date] = @NextBillDate AND [ME_Contract_Class] < @ContractClass) OR ([ME_Next_Billed_Date] < @NextBillDate) ";
                                }
                            }

                            sortColumns.Add("[ME_Next_Billed_Date]");
                            sortColumns.Add("[ME_Contract_Class]");
                        }
                        else if (sortIndex == ContractSortBy.NextDateCustomerNumber)
                        {
                            if (seekFirstNext)
                            {
                                IDbDataParameter lNextBillDate = command.CreateParameter();
                                lNextBillDate.ParameterName = "@NextBillDate";
                                lNextBillDate.DbType = DbType.Date;
                                lNextBillDate.Value = currentContract.NextBilledDate;
                                command.Parameters.Add(lNextBillDate);

                                IDbDataParameter lCustomer = command.CreateParameter();
                                lCustomer.ParameterName = "@CustomerNumber";
                                lCustomer.DbType = DbType.String;
                                lCustomer.Value = currentContract.CustomerNumber;
                                command.Parameters.Add(lCustomer);

                                if (dirForward)
                                {
                                    whereClause = "([ME_Next_Billed_Date] = @NextBillDate AND [CUSTNMBR] = @CustomerNumber AND [ME_Contract_Number] > @ContractNumber) OR ([ME_Next_Billed_Date] = @NextBillDate AND [CUSTNMBR] > @CustomerNumber) OR ([ME_Next_Billed_Date] > @NextBillDate) ";
                                }
                                else
                                {
                                    whereClause = "([ME_Next_Billed_Date] = @NextBillDate AND [CUSTNMBR] = @CustomerNumber AND [ME_Contract_Number] < @ContractNumber) OR ([ME_Next_Billed_Date] = @NextBillDate AND [CUSTNMBR] < @CustomerNumber) OR ([ME_Next_Billed_Date] < @NextBillDate) ";
                                }
                            }

                            sortColumns.Add("[ME_Next_Billed_Date]");
                            sortColumns.Add("[CUSTNMBR]");
                        }
                        else if (sortIndex == ContractSortBy.PoDate)
                        {
                            if (seekFirstNext)
                            {
                                IDbDataParameter lPODate = command.CreateParameter();
                                lPODate.ParameterName = "@PODate";
                                lPODate.DbType = DbType.Date;
                                lPODate.Value = currentContract.CustomerPoDate;
                                command.Parameters.Add(lPODate);

                                if (dirForward)
                                {
                                    whereClause = "([PODate] = @PODate AND [ME_Contract_Number] > @ContractNumber) OR ([PODate] > @PODate) ";
                                }
                                else
                                {
                                    whereClause = "([PODate] = @PODate AND [ME_Contract_Number] < @ContractNumber) OR ([PODate] < @PODate) ";
                                }
                            }

                            sortColumns.Add("[PODate]");
                        }
                        else if (sortIndex == ContractSortBy.PoNumber)
                        {
                            if (seekFirstNext)
                            {
                                IDbDataParameter lPONumber = command.CreateParameter();
                                lPONumber.ParameterName = "@PONumber";
                                lPONumber.DbType = DbType.String;
                                lPONumber.Value = currentContract.CustomerPoNumber;
                                command.Parameters.Add(lPONumber);

                                if (dirForward)
                                {
                                    whereClause = "([ME_Customer_PO_Number] = @PONumber AND [ME_Contract_Number] > @ContractNumber) OR ([ME_Customer_PO_Number] > @PONumber) ";
                                }
                                else
                                {
                                    whereClause = "([ME_Customer_PO_Number] = @PONumber AND [ME_Contract_Number] < @ContractNumber) OR ([ME_Customer_PO_Number] < @PONumber) ";
                                }
                            }

                            sortColumns.Add("[ME_Customer_PO_Number]");
                        }
                        else if (sortIndex == ContractSortBy.ContractNumber)
                        {
                            // With contract number as the only key, the filter is a plain
                            // comparison on that column.
                            if (seekFirstNext)
                            {
                                if (dirForward)
                                {
                                    whereClause = "[ME_Contract_Number] > @ContractNumber";

                                }
                                else
                                {
                                    whereClause = "[ME_Contract_Number] < @ContractNumber";
                                }

                            }
                        }
                        else
                        {
                            // Only the listed sort orders are supported; any other value fails
                            // here, is caught below and yields null.
                            throw new ArgumentOutOfRangeException("sortIndex");
                        }

                        // Final part of WHERE clause is to guarantee uniqueness. If Contract Class is the same in two contracts
                        // we don't want to resume the browse in the middle of this set.
                        if (seekFirstNext)
                        {
                            // Every Next and Previous filter above refers to @ContractNumber, so
                            // this parameter is added once for all sort orders.
                            IDbDataParameter lKeyValue2 = command.CreateParameter();
                            lKeyValue2.ParameterName = "@ContractNumber";
                            lKeyValue2.DbType = DbType.String;
                            lKeyValue2.Value = currentContract.ContractNumber;
                            command.Parameters.Add(lKeyValue2);
                        }

                        // The contract number is always the last sort key. This matches the
                        // tie-breaker in the filter, which keeps the order total and each browse
                        // step deterministic.
                        sortColumns.Add("[ME_Contract_Number]");
                        // Last and Previous reverse every sort column so that TOP 1 returns the
                        // nearest row in the backward direction.
                        if (seekType == SeekType.Last || seekType == SeekType.Previous)
                        {
                            for (int i = 0; i < sortColumns.Count; i += 1)
                            {
                                sortColumns[i] = sortColumns[i] + " DESC";
                            }
                        }

                        // Only the contract number is selected; the full contract is then read
                        // through Load.
                        command.CommandText =
                              "SELECT TOP 1 [ME_Contract_Number] FROM [dbo].[ME50405] "
                            + ((whereClause.Length > 0) ? " WHERE " + whereClause : "")
                            + " ORDER BY " + String.Join(", ", sortColumns.ToArray());

                        object lKeyValue;

                        lKeyValue = command.ExecuteScalar();

                        // No matching row means there is no contract in that direction.
                        if (lKeyValue == null)
                        {
                            lReturnValue = null;
                        }
                        else
                        {
                            lReturnValue = Load((string)lKeyValue);
                        }
                    }
                }
            }
            catch
            {
                // Any failure, including a bad sort order or a database error, is reported the
                // same way as "no further contract": null.
                lReturnValue = null;
            }

            return lReturnValue;
        }
        
        /// <summary>
        /// Returns the next RCBContract object.
        /// </summary>
        /// <param name="contractNumber">The RCBContract object requested will be for the contract that would exist
        /// in alphabetical sequence just after the contract number provided by this parameter</param>
        /// <returns>An RCBContract class or null if there is no other after the provided contract number</returns>
        abstract public RCBContract LoadNextContract(string contractNumber);

        /// <summary>
        /// Returns the previous RCBContract object.
        /// </summary>
        /// <param name="contractNumber">The RCBContract object requested will be for the contract that would exist
        /// in alphabetical sequence just prior to the contract number provided by this parameter</param>
        /// <returns>An RCBContract class or null if there is no other prior to the provided contract number</returns>
        public abstract RCBContract LoadPreviousContract(string contractNumber);

        /// <summary>
        /// Persists a given RCBContract class to the database.
        /// </summary>
        /// <param name="contract">An instance of an RCBContract</param>
        abstract public void Save(RCBContract contract);

        /// <summary>
        /// Delete a given RCBContract
        /// </summary>
        /// <param name="contract">An instance of an RCBContract to be deleted.</param>
        abstract public void Delete(RCBContract contract);

        /// <summary>
        /// Returns a loaded collection of contract lines.
        /// </summary>
        /// <param name="contract">The contract to which the lines belong.</param>
        /// <returns>A collection of RCBContractLine instances that are children of the contract provided.</returns>
        abstract internal RCBContractLineCollection LoadLines(RCBContract contract);

        abstract internal RCBContractLine NewLine(RCBContract contract, DataTable table, int tableRowIndex);

        abstract internal void SaveLines(RCBContractLineCollection contractLines);
    }
}
