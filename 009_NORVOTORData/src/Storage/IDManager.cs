/*
 * Hands out database IDs for collections and objects being stored. It reserves blocks of them
 * while holding a shared lock row, so concurrent users don't receive the same numbers. Each
 * ReserveIDsFor overload takes the lock through LockDb, reads the next free ID from
 * PetroSIM_Revisions (using the table's MAX plus one when that value is 1 or less) and writes back
 * the value just past the reserved block. It releases the lock in a finally. NextCollectionID and
 * NextObjectID then issue the reserved IDs one at a time, so a ReserveIDsFor call must come first.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Storage
{
  class IDManager
  {
    /// <summary>
    /// Holds the last issued collection ID; a reservation sets it one below the first reserved ID
    /// so the first NextCollectionID call returns that ID.
    /// </summary>
    private long _currentCollectionID;
    /// <summary>
    /// Collection IDs still available to NextCollectionID; zero makes it throw.
    /// </summary>
    private long _numReservedCollIDs;
    private long _currentObjectID;
    private long _numReservedObjIDs;
    /// <summary>
    /// GUID written into the lock row when LockDb succeeds; UnlockDb uses it to clear only this
    /// instance's lock.
    /// </summary>
    private string _lockGuid;

    /// <summary>
    /// Raised with readable status text while waiting for, breaking or failing to get the lock.
    /// </summary>
    public event DiagnosticsEventHandler EmitDiagnostics;

    private PSDbConnection Connection { get; set; }

    public IDManager( PSDbConnection dbCxn )
    {
      Connection = dbCxn;
    }

    #region Public methods

    // Called for collections when a new scenario is opened

    internal bool ReserveIDsFor( DbCollection dbColl, StorageMethod method )
    {
      // Preconditions

      if( this.Connection == null )
      { throw new InvalidOperationException( "Connection is not set." ); }
      if( dbColl == null )
      { throw new ArgumentNullException( "coll" ); }

      bool returnVal = false;
      bool locked = false;
      long tmpInt = -1;

      try // finally UnLock
      {
        // If the lock cannot be taken, nothing is reserved and the counter fields keep their
        // previous values.
        locked = this.LockDb();
        if( !locked )
        {
          if( EmitDiagnostics != null )
          {
            EmitDiagnostics( this, new DiagnosticsEventArgs(
              "Unable to acquire temporary database lock. Another user may be storing a case, or the current user " +
              "may have insufficient permissions." ) );
          }
          return false;
        }

        // Reserve collection ID
        bool getNextAvailableID = true;
        // For in-place updates, an existing collection with the same name, type and revision keeps
        // its ID. For example, found ID 7 gives current 6 and one reserved ID, so NextCollectionID
        // returns 7. FirstOrDefault gives 0 when nothing matches, which falls through to a fresh
        // ID.
        if( StorageMethod.UpdateLinkedObjects == method || StorageMethod.UpdateInPlace == method )
        {
          long highestID = this.Connection.PSEntities.PetroSIM_Collections.Where(
            coll => coll.Name == dbColl.Name && coll.CollectionType == dbColl.CollectionType &&
            coll.Revision == dbColl.Revision ).Select( coll => coll.CollectionID ).FirstOrDefault();
          if( highestID > 0 )
          {
            _numReservedCollIDs = 1;
            _currentCollectionID = highestID - 1;
            getNextAvailableID = false;
          }
        }

        if( getNextAvailableID )
        {
          _currentCollectionID = 1;
          // A stored value above 1 wins. A value of 1 or less, including the -1 GetRevisionValue
          // returns on failure, leaves current at 1, which triggers the MAX lookup.
          tmpInt = GetRevisionValue( "NextCollectionID" );
          if( tmpInt > _currentCollectionID )
          { _currentCollectionID = tmpInt; }
          if( 1 == _currentCollectionID &&
            this.Connection.TryExecuteScalar<long>( "SELECT MAX(CollectionID) FROM PetroSIM_Collections", out tmpInt ) )
          { _currentCollectionID = tmpInt + 1; }
          _numReservedCollIDs = 1;
          // Example: stored 42 gives current 42 and writes 43 back; current then drops to 41 so
          // NextCollectionID returns 42.
          SetRevisionValue( "NextCollectionID", _currentCollectionID + _numReservedCollIDs );
          _currentCollectionID -= _numReservedCollIDs;
        }

        // Reserve object IDs
        _currentObjectID = 1;
        tmpInt = GetRevisionValue( "NextObjectID" );
        if( tmpInt > _currentObjectID )
        { _currentObjectID = tmpInt; }
        if( 1 == _currentObjectID &&
          this.Connection.TryExecuteScalar<long>( "SELECT MAX(ObjectID) FROM PetroSIM_Objects", out tmpInt ) )
        { _currentObjectID = tmpInt + 1; }
        // One ID per element Traverse yields over the collection's objects and their children. For
        // example, next 100 and 5 objects stores 105 and leaves current at 99, so NextObjectID
        // yields 100 to 104.
        _numReservedObjIDs = dbColl.Objects.Traverse( obj => obj.Objects ).Count();
        SetRevisionValue( "NextObjectID", _currentObjectID + _numReservedObjIDs );
        _currentObjectID--;

        // Reached only after both counters were reserved and written back.
        returnVal = true;
      }
      finally
      {
        // Runs on every exit after the lock attempt, including exceptions, but releases only a
        // lock that was actually taken.
        if( locked )
        { this.UnlockDb(); }
      }

      return returnVal;
    }

    // Called when an object is duplicated

    internal bool ReserveIDsFor( DbObject dbObject )
    {
      if( this.Connection == null )
      { throw new InvalidOperationException( "Connection is not set." ); }

      bool returnVal = false;
      bool locked = false;
      long tmpInt = -1;

      try // finally UnLock
      {
        locked = this.LockDb();
        if( !locked )
        {
          if( EmitDiagnostics != null )
          {
            EmitDiagnostics( this, new DiagnosticsEventArgs(
              "Unable to acquire temporary database lock. Another user may be storing a case, or the current user " +
              "may have insufficient permissions." ) );
          }
          return false;
        }

        // The object's collection ID is adopted for CollectionID only when positive. No collection
        // IDs are reserved here, so NextCollectionID still depends on the earlier reservation.
        long collectionID = dbObject.CollectionID;
        if( collectionID > 0 )
        { _currentCollectionID = collectionID; }

        _currentObjectID = 1;
        tmpInt = GetRevisionValue( "NextObjectID" );
        if( tmpInt > _currentObjectID )
        { _currentObjectID = tmpInt; }
        if( 1 == _currentObjectID &&
          this.Connection.TryExecuteScalar<long>( "SELECT MAX(ObjectID) FROM PetroSIM_Objects", out tmpInt ) )
        { _currentObjectID = tmpInt + 1; }
        // One ID for the duplicated object itself plus one for each object Traverse yields beneath
        // it.
        _numReservedObjIDs = 1 + dbObject.Objects.Traverse( obj => obj.Objects ).Count();
        SetRevisionValue( "NextObjectID", _currentObjectID + _numReservedObjIDs );
        _currentObjectID--;

        returnVal = true;
      }
      finally
      {
        if( locked )
        { this.UnlockDb(); }
      }

      return returnVal;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Returns -1 when the query fails; callers treat that like a missing value because it is not
    /// above 1.
    /// </summary>
    private long GetRevisionValue( string item )
    {
      string query = "SELECT Revision FROM PetroSIM_Revisions WHERE Item = '" + EscapeSql( item ) + "'";
      long returnVal = 0;
      if( this.Connection.TryExecuteScalar<long>( query, out returnVal ) )
      { return returnVal; }
      return -1;
    }


    /// <summary>
    /// Replaces the row by delete then insert; if the delete fails no insert is tried, so the old
    /// value stays.
    /// </summary>
    private void SetRevisionValue( string item, long revision )
    {
      string query = "DELETE FROM PetroSIM_Revisions WHERE Item = '" + EscapeSql( item ) + "'";
      if( this.Connection.TryExecuteNonQuery( query ) )
      {
        string insert = String.Format( "INSERT INTO PetroSIM_Revisions (Item, Revision) VALUES ('{0}', {1})",
          EscapeSql( item ), revision );
        this.Connection.TryExecuteNonQuery( insert );
      }
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal.
    /// </summary>
    private static string EscapeSql( string value )
    {
      return value == null ? null : value.Replace( "'", "''" );
    }

    #endregion

    #region Public properties

    public long CollectionID
    {
      get { return _currentCollectionID; }
    }

    /// <summary>
    /// Each call consumes one reserved ID and throws once the reserved count reaches zero.
    /// </summary>
    public long NextCollectionID()
    {
      if( 0 == _numReservedCollIDs )
      {
        throw new InvalidOperationException( "No more reserved collection IDs are available." );
      }
      _currentCollectionID++;
      _numReservedCollIDs--;
      return _currentCollectionID;
    }

    public long ObjectID
    {
      get { return _currentObjectID; }
    }

    public long NextObjectID()
    {
      if( 0 == _numReservedObjIDs )
      {
        throw new InvalidOperationException( "No more reserved object IDs are available." );
      }
      _currentObjectID++;
      _numReservedObjIDs--;
	  return _currentObjectID;
    }

    #endregion

    #region Lock database

    private bool LockDb()
    {
      // The pre-decrement allows at most 49 passes. A lock newer than 5 minutes is waited on with
      // 4-second sleeps, and the last pass (attempts 1) overwrites the row regardless of its age.
      int attempts = 50;
      bool locked = false;
      while( ( --attempts ) > 0 && !locked )
      // locking occurs when writing to the database; this makes sure that
      //    the ID assignments don't collide (two users assigned same ID)
      {
        // Get the user's lock attempt
        LockRecord myLock = LockRecord.CreateNew();
        LockRecord locker = LockRecord.GetFrom( this.Connection );
        if( null == myLock || null == locker )
        {
          // A failed read or setup of the lock row ends locking at once, without retrying.
          return false;
        }

        // See how long this lock has been around
        double heldTime = ( myLock.LockTimeKey - locker.LockTimeKey ) / 60;
        bool holdingLock = false;
        if( locker.LockTimeKey != 1.0 )
        {
          holdingLock = true;
          if( EmitDiagnostics != null )
          {
            string msg = String.Format( "The database is locked for use by '{0}' ({1}, {2})",
              locker.LockUser, locker.LockDate, locker.LockDate2 );
            EmitDiagnostics( this, new DiagnosticsEventArgs( msg ) );
          }
        }

        // If the lock is older than 5 minutes, we can break it by trying to write to it
        double LockWait = 5.0;
        if( heldTime > LockWait || attempts < 2 )
        {
          if( holdingLock && EmitDiagnostics != null )
          { EmitDiagnostics( this, new DiagnosticsEventArgs(
            String.Format( "Database lock is older than {0} minutes, breaking it.", LockWait ) ) ); }

          // try to create our own if we were breaking someone else's
          // NOTE - the sequence of SaveTo followed immediately followed by GetFrom
          //        works perfectly well if only 1 user tries us. Need to test if
          //        it works if more than 1 user tries to do this.  Hopefully, only
          //        one user will actually be able to lock at a time.
          myLock.SaveTo( this.Connection, locker );
          // SaveTo only updates the row whose GUID matches the one just read. If another user
          // replaced the row in between, the update matches nothing and this re-read shows their
          // GUID instead of ours.
          locker = LockRecord.GetFrom( this.Connection );
          if( String.Compare( myLock.LockGuid, locker.LockGuid, true ) == 0 )
          { locked = true; _lockGuid = myLock.LockGuid; }
          else
          { if( EmitDiagnostics != null )
          { EmitDiagnostics( this, new DiagnosticsEventArgs( String.Format(
            "Waiting for user '{0}' who has just locked the database! ({1} min timeout, {2} remaining)",
            locker.LockUser, LockWait, Math.Round( LockWait - heldTime, 1 ) ) ) ); } }
        }

        if( !locked )
        {
          if( EmitDiagnostics != null )
          { EmitDiagnostics( this, new DiagnosticsEventArgs( "Waiting a few seconds before trying again..." ) ); }
          // Sleeps even after the final pass fails, before the loop condition ends the loop.
          Thread.Sleep( 4000 );
        }
      } // while( (--attempts) > 0 && !locked )

      return locked;
    }

    private bool UnlockDb()
    {
      // try to remove my own
      string unlockString = "UPDATE PetroSIM_Lock SET LockTimeKey = '1' WHERE LockGUID = {0}";

      // Writes back 1, the free marker LockDb checks, on the row carrying this instance's GUID;
      // the outcome is not checked and true is always returned.
      this.Connection.TryExecuteNonQuery( unlockString, _lockGuid );
              
      return true;
    }

    /// <summary>
    /// In-memory copy of the first row of PetroSIM_Lock, either read from the table or built for a
    /// new lock attempt.
    /// </summary>
    class LockRecord
    {
      internal string LockDate { get; set; }
      internal string LockDate2 { get; set; }
      internal string LockUser { get; set; }
      internal double LockTimeKey { get; set; }
      internal string LockGuid { get; set; }
            
      private LockRecord () { }

      /// <summary>
      /// Epoch start used to turn the current time into whole seconds for LockTimeKey.
      /// </summary>
      private static DateTime Jan1_1970 = new DateTime( 1970, 1, 1, 0, 0, 0, 0 );
      private static string LockQuery = "SELECT LockDate AS \"LockDate\", LockDate2 AS \"LockDate2\", " +
        "LockUser AS \"LockUser\", LockTimeKey AS \"LockTimeKey\", LockGUID AS \"LockGUID\" " +
        "FROM PetroSIM_Lock";

      internal static LockRecord CreateNew()
      {
        LockRecord lockRecord = new LockRecord();

        DateTime dt = DateTime.UtcNow;
        // UTC and local readable times, shown to other users in the lock diagnostic.
        lockRecord.LockDate = dt.ToString( "ddd MMM dd HH:mm:ss yyyy 'UTC'" );
        lockRecord.LockDate2 = dt.ToLocalTime().ToString( "ddd MMM dd HH:mm:ss yyyy" );
        lockRecord.LockUser = GetLockUser();

        TimeSpan ts = dt - Jan1_1970;
        lockRecord.LockTimeKey = Math.Floor( ts.TotalSeconds );
        // A fresh GUID in braces and upper case identifies this attempt, so LockDb can tell
        // whether its write won.
        lockRecord.LockGuid = Guid.NewGuid().ToString( "B" ).ToUpper();

        return lockRecord;
      }

      internal static LockRecord GetFrom( PSDbConnection dbCxn )
      {
        System.Data.DataSet results = null;
        try
        {
          results = dbCxn.Execute( LockQuery );
          DataTable dataTable = results != null ? results.GetDataTable() : null;
          // An empty table gets a placeholder row whose key '1' marks it free, and the table is
          // read again. Null is returned if the insert fails or the table is still empty.
          if( null == dataTable || dataTable.Rows.Count == 0 )
          {
            string insert = "INSERT INTO PetroSIM_Lock VALUES ('dummy', 'dummy', 'dummy', '1', 'dummy')";
            if( !dbCxn.TryExecuteNonQuery( insert ) )
            { return null; }
            dataTable = null;
            if( results != null )
            { results.Dispose(); }
            results = dbCxn.Execute( LockQuery );
            dataTable = results != null ? results.GetDataTable() : null;
          }
          if( null == dataTable || dataTable.Rows.Count == 0 )
          {
            return null;
          }

          DataRow row = dataTable.Rows[0];
          LockRecord lockRecord = new LockRecord();
          lockRecord.LockDate = row.Field<string>( "LockDate" );
          lockRecord.LockDate2 = row.Field<string>( "LockDate2" );
          lockRecord.LockUser = row.Field<string>( "LockUser" );
          double tmpDouble;
          // If the key does not parse it stays 0, which LockDb sees as a very old lock that can be
          // broken.
          if( double.TryParse( row.Field<string>( "LockTimeKey" ), out tmpDouble ) )
          { lockRecord.LockTimeKey = tmpDouble; }
          lockRecord.LockGuid = row.Field<string>( "LockGUID" );

          return lockRecord;
        }
        finally
        {
          if( results != null )
          { results.Dispose(); }
        }
      }

      /// <summary>
      /// Overwrites the lock row with this record only where the row still carries oldLock's GUID,
      /// which makes concurrent takeovers detectable.
      /// </summary>
      internal void SaveTo( PSDbConnection dbCxn, LockRecord oldLock )
      {
        StringBuilder buf = new StringBuilder( 256 );
        buf.Append( "UPDATE PetroSIM_Lock SET LockDate='" )
          .Append( EscapeSql( this.LockDate ) )
          .Append( "', LockDate2='" ).Append( EscapeSql( this.LockDate2 ) )
          .Append( "', LockUser='" ).Append( EscapeSql( this.LockUser ) )
          .Append( "', LockTimeKey='" ).Append( this.LockTimeKey )
          .Append( "', LockGUID='" ).Append( EscapeSql( this.LockGuid ) )
          .Append( "' WHERE LockGUID='" ).Append( EscapeSql( oldLock.LockGuid ) ).Append( "'" );

        dbCxn.TryExecuteNonQuery( buf.ToString() );
      }

      /// <summary>
      /// Builds "user on machine", using "unknown" if the user name can't be read and just the user
      /// if the machine name is empty or unreadable.
      /// </summary>
      private static string GetLockUser()
      {
        string user = null;
        try
        { user = Environment.UserName; }
        catch
        { user = "unknown"; }

        string comp = null;
        try
        { comp = Environment.MachineName; }
        catch { }

        if( String.IsNullOrEmpty( comp ) )
        { return user; }
        return user + " on " + comp;
      }
    }

    #endregion
  }
}
