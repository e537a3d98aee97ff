using System;
using System.Collections.Generic;

namespace StarChef
{
  //
  // Community Player Info
  //
  public class SCCommunityPlayerInfo : SCPlayerInfo
  {
    private int mRank;
    private int mSinkCount;

    //
    // Constructor
    //
    public SCCommunityPlayerInfo( )
    {
      // A new community player starts at rank 0 with no sinks until JSON or the setters fill them
      // in.
      mRank = 0;
      mSinkCount = 0;
    }

    //
    // Destructor
    //
    ~SCCommunityPlayerInfo( )
    {
    }

    //
    // SCPlayerInfo Object Overrides
    //

    //
    // Reset
    //
    public override void Reset( )
    {
      base.Reset( );
      mRank = 0;
      mSinkCount = 0;
    }

    //
    // Load from Json
    //
    public override void LoadFromJson( Dictionary<string, System.Object> inJsonValue )
    {
      if( null != inJsonValue )
      {
        // Load the base members
        base.LoadFromJson( inJsonValue );

        // Load the rank
        if( inJsonValue.ContainsKey( "r" ) == true )
        {
          // A missing "r" key keeps the current rank, so loading a partial record never zeroes it;
          // call Reset first for a clean load.
          mRank = System.Convert.ToInt32( inJsonValue[ "r" ] );
        }

        // Load the sink count
        if( inJsonValue.ContainsKey( "s_c" ) == true )
        {
          // A missing "s_c" key likewise keeps the current sink count.
          mSinkCount = System.Convert.ToInt32( inJsonValue[ "s_c" ] );
        }
      }
    }

    //
    // Save to Json
    //
    public override void SaveToJSONWriter( Dictionary<string, System.Object> inJsonValue )
    {
      if( null != inJsonValue )
      {
        // Save the base members
        base.SaveToJSONWriter( inJsonValue );

        // Save the member data
        inJsonValue.Add( "r", mRank );
        // Dictionary.Add throws if the base class or an earlier save already wrote "r" or "s_c",
        // so pass a dictionary that lacks these keys.
        inJsonValue.Add( "s_c", mSinkCount );
      }
    }

    //
    // Set the rank
    //
    public void SetRank( int inRank )
    {
      mRank = inRank;
    }

    //
    // Get the rank
    //
    public int GetRank( )
    {
      return mRank;
    }

    //
    // Set the sink count
    //
    public void SetSinkCount( int inCount )
    {
      mSinkCount = inCount;
    }

    //
    // Get the sink count
    //
    public int GetSinkCount( )
    {
      return mSinkCount;
    }

  }
}
