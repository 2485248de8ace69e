/*
 * Tests the Activity claim on a contract against an in-memory SQLite database built from
 * EBSACTIVITY.sql. xUnit makes a new instance for each test, so every test gets its own connection
 * and schema, and Dispose drops both. Status reads the stored claim, Lock writes one, and Unlock
 * or Dispose releases it. The static ClearAll removes every claim.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using LannoTro.ActivityTracking;
using Xunit;

public class ActivityTests : IDisposable
{
    /// <summary>
    /// An in-memory database lives only while this connection stays open, so no claim carries from
    /// one test to the next.
    /// </summary>
    readonly SqliteConnection _connection = new SqliteConnection("Data Source=:memory:");

    public ActivityTests()
    {
        // SQLite stands in for SQL Server: dbo is an attached database, so the T-SQL runs as written.
        _connection.Open();
        Execute("ATTACH DATABASE ':memory:' AS dbo");
        // This must run after the attach, because the script creates its tables under dbo. The
        // file is read from the test output directory.
        Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EBSACTIVITY.sql")));
    }

    void Execute(string sql)
    {
        using (var command = _connection.CreateCommand())
        {
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }
    }

    public void Dispose() { _connection.Dispose(); }

    [Fact]
    public void LockReadAndUnlock()
    {
        var activity = new Activity(_connection, "CONTRACT001", "sa");
        Assert.Equal(ActivityStatus.NoActivity, activity.Status);
        activity.Lock();
        // A new object for the same contract and user sees Locked, which shows the claim is kept
        // in the table and not in the first object.
        Assert.Equal(ActivityStatus.Locked, new Activity(_connection, "CONTRACT001", "sa").Status);
        ((IDisposable)activity).Dispose();
        Assert.Equal(ActivityStatus.NoActivity, new Activity(_connection, "CONTRACT001", "sa").Status);
    }

    [Fact]
    public void SecondUserIsRefusedAndSeesTheHolder()
    {
        new Activity(_connection, "C1", "alice").Lock();
        var bob = new Activity(_connection, "C1", "bob");
        Assert.Equal(ActivityStatus.LockedOther, bob.Status);
        Assert.Equal("alice", bob.LockedUserId.Trim());
        Assert.Throws<ActivityLockException>(() => bob.Lock());
        // An Unlock by a user who holds no claim does not throw, and it leaves the holder's claim
        // in place.
        bob.Unlock();
        Assert.Equal(ActivityStatus.LockedOther, bob.Status);
    }

    [Fact]
    public void PaddedUserIdCountsAsTheSameUser()
    {
        new Activity(_connection, "C1", "alice  ").Lock();
        var alice = new Activity(_connection, "C1", "alice");
        Assert.Equal(ActivityStatus.Locked, alice.Status);
        // Trailing spaces are ignored when the holder is matched, so locking again as the holder
        // passes without an exception.
        alice.Lock();
    }

    [Fact]
    public void ClearAllRemovesEveryClaim()
    {
        new Activity(_connection, "C1", "alice").Lock();
        new Activity(_connection, "C2", "bob").Lock();
        Activity.ClearAll(_connection);
        Assert.Equal(ActivityStatus.NoActivity, new Activity(_connection, "C1", "bob").Status);
        Assert.Equal(ActivityStatus.NoActivity, new Activity(_connection, "C2", "alice").Status);
    }

    [Fact]
    public void FailingCommandSurfacesAsActivityLockException()
    {
        Execute("DROP TABLE dbo.EBSACTIVITY");
        var activity = new Activity(_connection, "C1", "alice");
        // Assert.Throws demands that exact type, so even a plain read of Status wraps the database
        // error in ActivityLockException.
        Assert.Throws<ActivityLockException>(() => activity.Status);
        Assert.Throws<ActivityLockException>(() => activity.Lock());
        Assert.Throws<ActivityLockException>(() => activity.Unlock());
        Assert.Throws<ActivityLockException>(() => Activity.ClearAll(_connection));
    }
}
