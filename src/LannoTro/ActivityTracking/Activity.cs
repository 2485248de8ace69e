using System;
using System.Data;

namespace LannoTro.ActivityTracking
{
	public enum ActivityStatus
	{
		Unknown = 0,
		NoActivity = 1,
		Locked = 2,
		LockedOther = 3,
		// The names the RCB add-in reads: most are 002's states under another name.
		None = Unknown,
		Unlocked = NoActivity,
		LockedByCurrentUser = Locked,
		LockedByCurrentUserForCurrentApplication = Locked,
		// Held by this user with edits not yet saved (every contract edit takes the lock).
		Pending = Locked,
		Void = Locked,
		LockedByOtherUser = LockedOther,
		LockedByOtherApplicationOrOtherUsers = LockedOther,
		LockedOut = LockedOther,
		// Set by the RCB contract factory: shown again after a save or delete, held by nobody.
		View = 4,
		// Set by the RCB contract factory while a contract is being deleted.
		Deleted = 5
	}

	/// <summary>
	/// A claim on one unique id by one user, held as a row in EBSACTIVITY. Disposing releases this
	/// user's claim.
	/// </summary>
	public class Activity: IDisposable
	{
		#region Private Members
		private IDbConnection _connection;
		private string _uniqueId = null;
		private string _userId = null;
		private ActivityStatus _status;
		private string _lockedUser = null;
		#endregion

		#region CTOR

		public Activity(System.Data.IDbConnection dbConnection, string uniqueId, string userId)
		{
			if (dbConnection == null)
			{
				throw new ArgumentNullException("dbConnection");
			}
			if (uniqueId == null || uniqueId.Trim().Length == 0)
			{
				throw new ArgumentNullException("uniqueId");
			}
			// A null user becomes empty so the Trim comparison in Status never meets null.
			if (userId == null)
			{
				userId = "";
			}
			_connection = dbConnection;
			_uniqueId = uniqueId;
			_userId = userId;
		}
		#endregion
		#region Properties
		public string UserId
		{
			get
			{
				return _userId;
			}
		}
		public string LockedUserId
		{
			get
			{
				return _lockedUser;
			}
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// Removes all the locks of the database
		/// </summary>
		public static void ClearAll(IDbConnection dbConnection)
		{
			try
			{
				using (IDbCommand command = dbConnection.CreateCommand())
				{
					// Removes every user's claims, not only those of one user.
					command.CommandText = "DELETE FROM [dbo].[EBSACTIVITY]";
					command.ExecuteNonQuery();
				}
			}
			catch (Exception except)
			{
				throw new ActivityLockException("Could not clear activity locks." +
					"Exception Mesage:" + except.Message);
			}
		}

		/// <summary>
		/// Returns the activity status for an ID
		/// </summary>
		public ActivityStatus Status
		{
			get
			{
				// Once this instance has made or seen its own lock, the table is not read again
				// until Unlock.
				if (_status == ActivityStatus.Locked)
				{
					// Short cut!
					_lockedUser = _userId;
					return _status;
				}

				try
				{
					using (IDbCommand command = _connection.CreateCommand())
					{
						command.CommandText = "SELECT [USERID] FROM [dbo].[EBSACTIVITY] WHERE [UNIQUEID]=@UniqueId";
						IDbDataParameter param = command.CreateParameter();
						param.ParameterName = "@UniqueId";
						param.DbType = DbType.String;
						param.Value = _uniqueId;
						command.Parameters.Add(param);
						object ret = command.ExecuteScalar();
						if (ret == null) // If no record is in the database there is no lock on the unique
						{
							_lockedUser = "";
							return ActivityStatus.NoActivity;
						}
						else if ((ret as string).Trim() == _userId.Trim())
						{
							// Ids are compared after trimming, so padded values such as "bob  "
							// count as this user.
							_lockedUser = _userId;
							_status = ActivityStatus.Locked;
							return _status;
						}
						else
						{
							_lockedUser = ret as string;
							return ActivityStatus.LockedOther;
						}
					}
				}
				catch (Exception except)
				{
					throw new ActivityLockException("Could not access activity lock.Exception Mesage:" + except.Message);
				}
			}
		}

		public void Lock()
		{
			if (_status == ActivityStatus.Locked)
			{
				return;
			}
			try
			{
				using (IDbCommand command = _connection.CreateCommand())
				{
					command.CommandText = "INSERT INTO [dbo].[EBSACTIVITY] ([UNIQUEID], [USERID]) VALUES (@UniqueId, @UserId)";
					IDbDataParameter param = command.CreateParameter();
					param.ParameterName = "@UniqueId";
					param.DbType = DbType.String;
					param.Value = _uniqueId;
					command.Parameters.Add(param);
					param = command.CreateParameter();
					param.ParameterName = "@UserId";
					param.DbType = DbType.String;
					param.Value = _userId;
					command.Parameters.Add(param);
					int ret = command.ExecuteNonQuery();
					// Status becomes Locked only when exactly one row was inserted.
					if (ret == 1)
					{
						_status = ActivityStatus.Locked;
					}
				}
			}
			catch (Exception except)
			{
				// A failed insert is ignored only if the row found is this user's own; otherwise
				// the caller gets the exception, and LockedUserId names any other holder.
				if (Status != ActivityStatus.Locked) // If activity is locked by someone else, should be handled by caller
				{
					throw new ActivityLockException("Could not create activity lock.Exception Mesage:" + except.Message);
				}
			}

		}

		public void Unlock()
		{
			// Reset first, so a failed delete leaves no cached Locked state and Status reads the
			// table again.
			_status = ActivityStatus.Unknown;
			try
			{
				using (IDbCommand command = _connection.CreateCommand())
				{
					// The user filter leaves another user's claim on the same id in place.
					command.CommandText = "DELETE FROM [dbo].[EBSACTIVITY] WHERE [UNIQUEID]=@UniqueId and [USERID]=@UserId";
					IDbDataParameter param = command.CreateParameter();
					param.ParameterName = "@UniqueId";
					param.DbType = DbType.String;
					param.Value = _uniqueId;
					command.Parameters.Add(param);
					param = command.CreateParameter();
					param.ParameterName = "@UserId";
					param.DbType = DbType.String;
					param.Value = _userId;
					command.Parameters.Add(param);
					command.ExecuteNonQuery();
				}
				_status = ActivityStatus.NoActivity;
			}
			catch (Exception except)
			{
				throw new ActivityLockException("Could not remove activity lock.Exception Mesage:" + except.Message);
			}
		}

		void IDisposable.Dispose()
		{
			Unlock();
		}
		#endregion
	}
}
