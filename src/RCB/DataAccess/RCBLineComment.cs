/*
 * Wraps one row of a contract line-comment table, keyed by contract number and line sequence, and
 * pairs it with an abstract factory that creates, loads and saves such objects. For a new row the
 * constructor fills every column the properties read with a typed default. An over-length value in
 * one of the four short comment lines is recorded as a data error on the RCBDataObject base, while
 * over-length comment text throws RCBDataException; in both cases the value has already been
 * written to the row. None of the setters raises PropertyChanged.
 */
using System;
using System.Data;
using Jalvanix.DexToNET;
using System.ComponentModel;
using RCB.DataAccess;

namespace RCB.DataAccess
{
	public abstract class RCBLineCommentFactory
	{
        protected RCBLineCommentFactory()
        {
        }

		public abstract RCBDataSession RCBDataSession {get;}

		public abstract RCBLineComment New();

		public abstract RCBLineComment Load(string contractNumber, int lineSequence);
		public abstract void Save(RCBLineComment lineComment);
	}


	public abstract class RCBLineComment : RCBDataObject, INotifyPropertyChanged, IEditableObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
        internal RCBLineComment(RCBLineCommentFactory factory, DataTable table, int tableRowIndex)
        {
            _factory = factory;
            _table = table;
            _tableRowIndex = tableRowIndex;
            _dataRow = table.Rows[tableRowIndex];

			if (IsNew)
			{
				// initialize input only fields here
				_dataRow["SOPNUMBE"] = "";
				// LineSequence unboxes LNITMSEQ as int, so that column must be typed Int32
				// whatever value is seeded here.
				_dataRow["SOPTYPE"] = (short)0;
				_dataRow["CMPNTSEQ"] = 0;
				_dataRow["LNITMSEQ"] = 0;
                _dataRow["TRXSORCE"] = "";

				_dataRow["COMMENT_1"] = "";
				_dataRow["COMMENT_2"] = "";
				_dataRow["COMMENT_3"] = "";
				_dataRow["COMMENT_4"] = "";
				_dataRow["CMMTTEXT"] = "";
			}
        }

        /// <summary>
        /// Hides the event inherited from RCBDataObject. Because the class lists
        /// INotifyPropertyChanged again, this is the event that binding sees through the interface:
        /// OnChange raises this one, while the base OnPropertyChange raises the hidden one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        internal DataTable DataTable
        {
            get { return _table; }
        }

        public bool IsNew
        {
            get { return _dataRow.RowState == DataRowState.Added; }
        }

        public bool IsChanged
        {
            get
            {
                return _dataRow.RowState == DataRowState.Modified || IsNew;
            }
        }

        protected RCBLineCommentFactory Factory
        {
            get { return _factory; }
        }

        public string ContractNumber
        {
            get { return (string)_dataRow["SOPNUMBE"]; }
            set
			{
				// The write is skipped when the formatted text already matches the stored value.
				value = RCBUtils.FormatValue(FormatOptions.Alphanumeric, value);
				if (!object.Equals(value, _dataRow["SOPNUMBE"]))
				{
					_dataRow["SOPNUMBE"] = value;
					((IEditableObject)this).CancelEdit();								
				}
			}
        }

        public int LineSequence
        {
            get { return (int)_dataRow["LNITMSEQ"]; }
			// Only code in this assembly can set it, and the row is written only when the value
			// differs.
			internal set
			{
				if (value != (int)_dataRow["LNITMSEQ"])
				{
					_dataRow["LNITMSEQ"] = value;
				}
			}
        }

        public string Comment1
        {
            get { return (string)_dataRow["COMMENT_1"]; }
            // Stores the value without formatting or a change check, then validates; an
            // over-length value stays in the row and only adds a data error.
            set
            {
                _dataRow["COMMENT_1"] = value;
                ValidateComment1();
            }
        }

        public string Comment2
        {
            get { return (string)_dataRow["COMMENT_2"]; }
            set
            {
                _dataRow["COMMENT_2"] = value;
                ValidateComment2();
            }
        }

        public string Comment3
        {
            get { return (string)_dataRow["COMMENT_3"]; }
            set
            {
                _dataRow["COMMENT_3"] = value;
                ValidateComment3();
            }
        }

        public string Comment4
        {
            get { return (string)_dataRow["COMMENT_4"]; }
            set
            {
                _dataRow["COMMENT_4"] = value;
                ValidateComment4();
            }
        }


        public string CommentText
        {
            get { return (string)_dataRow["CMMTTEXT"]; }
            set
            {
                _dataRow["CMMTTEXT"] = value;
                ValidateCommentText();
            }
        }

        public void OnChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

// <!-- Validations go here -->
		
        bool ValidateCommentId()
        {
            string commentId = (string)_dataRow["COMMNTID"];
            if (commentId.Trim().Length == 0)
            {
                throw new RCBDataException("CommentId", Warnings.IsRequired);
            }

            if (commentId.Length > 15)
            {
                throw new RCBDataException("CommentId", Warnings.LengthCannotBeGreaterThan15Chars);
            }

            if (commentId.Length > 0)
            {
                try
                {
                    _factory.RCBDataSession.GPSession.CurrentCompany.Comments.GetById(commentId);
                }
                catch (System.ArgumentOutOfRangeException ex)
                {
                    throw new RCBIdDoesNotExistException("CommentId", Messages.CommentIdDoesNotExist, ex);
                }
                catch (System.Exception ex)
                {
                    throw new RCBDataException("CommentId", ex.Message, ex);
                }
            }
            return true;
        }

        /// <summary>
        /// Errors recorded here stay in the base list until ClearDataErrors is called. Each
        /// over-length set adds one more entry, and a later valid value adds nothing but removes
        /// nothing either.
        /// </summary>
        bool ValidateComment1()
        {
            string comment1 = (string)_dataRow["COMMENT_1"];
            // The limit is inclusive: 50 characters pass, while 51 record an error under
            // "Comment1", the same name that the indexer is asked for when binding checks this
            // property.
            if (comment1.Length > 50)
            {
                this.AddDataError(new RCBDataException("Comment1", Warnings.LengthCannotBeGreaterThan50Chars));
                return false;
            }

            return true;
        }

        bool ValidateComment2()
        {
            string comment2 = (string)_dataRow["COMMENT_2"];
            if (comment2.Length > 50)
            {
                this.AddDataError(new RCBDataException("Comment2", Warnings.LengthCannotBeGreaterThan50Chars));
                return false;
            }

            return true;
        }

        bool ValidateComment3()
        {
            string comment3 = (string)_dataRow["COMMENT_3"];
            if (comment3.Length > 50)
            {
                this.AddDataError(new RCBDataException("Comment3", Warnings.LengthCannotBeGreaterThan50Chars));
                return false;
            }

            return true;
        }

        bool ValidateComment4()
        {
            string comment4 = (string)_dataRow["COMMENT_4"];
            if (comment4.Length > 50)
            {
                this.AddDataError(new RCBDataException("Comment4", Warnings.LengthCannotBeGreaterThan50Chars));
                return false;
            }

            return true;
        }

        bool ValidateCommentText()
        {
            string commentText = (string)_dataRow["CMMTTEXT"];
            // Unlike the comment lines, text longer than 500 characters throws instead of being
            // recorded, and the error is named "CommentText", after the property.
            if (commentText.Length > 500)
            {
                throw new RCBDataException("CommentText", Warnings.LengthCannotBeGreaterThan500Chars);
            }

            return true;
        }

		#region IEditableObject Members

		/// <summary>
		/// The edit hooks keep no snapshot: setters write straight into _dataRow.
		/// </summary>
		void IEditableObject.BeginEdit()
		{
		}

		void IEditableObject.CancelEdit()
		{
		}

		void IEditableObject.EndEdit()
		{
		}

		#endregion

        #region Member variables
        DataTable _table;
        int _tableRowIndex;
        /// <summary>
        /// _dataRow is the live row in _table; IsNew and IsChanged read its RowState.
        /// </summary>
        DataRow _dataRow;
        RCBLineCommentFactory _factory;
        #endregion
	}
}
