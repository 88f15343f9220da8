/*
 * Holds a DSS menu key entry that belongs either to one user or to a set of user rights, along
 * with its key number, label, data strings and emulation function. Each constructor sets one owner
 * field to the given object and the other to null, stores the label, and then hands the key
 * number, data string and user-right flag to Init. Action takes its text from the function object,
 * and the flag properties return fixed answers. Clone builds a new menu through the same
 * constructors from the owner, key, label, raw data and user-right flag.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace ElderixProductivity.Configuration
{
  public partial class ManagedDSSMenu : ICloneable
  {
    #region DSSMenu constructors
    /*************************************************************
    *                                                            *
    * Constructor. Create the menu object.                      *
    *                                                            *
    *************************************************************/
    public ManagedDSSMenu(ManagedCfgUserRights userrights, int keyNo, string label, string data, [MarshalAs(UnmanagedType.U1)]bool userright)
    {
      // Only one owner is stored, and this form clears the user. Clone depends on this, because a
      // non-null _user decides which constructor it calls.
      _user = null;
      _userrights = userrights;
      _label = label;

      // Init runs after the owner and label fields are set, so those values are already assigned
      // when it is called.
      Init(keyNo, data, userright);

    }//Constructor - XXXX DSS menu functions.

    /// <summary>
    /// This is the user-based counterpart of the constructor above. Here the user-rights field is
    /// the one cleared.
    /// </summary>
    public ManagedDSSMenu(ManagedCfgUser user, int keyNo, string label, string data, [MarshalAs(UnmanagedType.U1)]bool userright)
    {
      _user = user;
      _userrights = null;
      _label = label;

      Init(keyNo, data, userright);

    }//Constructor - XXXX DSS menu functions.

    /// <summary>
    /// This overload takes no label, so the label stays null until the Label setter assigns one.
    /// </summary>
    public ManagedDSSMenu(ManagedCfgUserRights userrights, int keyNo, string data,  [MarshalAs(UnmanagedType.U1)]bool userright)
    {
      _user = null;
      _userrights = userrights;
      _label = null;

      Init(keyNo, data, userright);

    }//Constructor - XXXX DSS menu functions.

    public ManagedDSSMenu(ManagedCfgUser user, int keyNo, string data, [MarshalAs(UnmanagedType.U1)]bool userright)
    {
      _user = user;
      _userrights = null;
      _label = null;

      Init(keyNo, data, userright);

    }//Constructor - XXXX DSS menu functions.

    #endregion //DSSMenu constructors.

    #region Key Number
    public int KeyNumber
    {
      get { return _keyNo; }
      set { _keyNo = value; }
    }
    #endregion

    #region Function
    public ManagedEmulationFunction Func
    {
      get { return _actionObject; }
      set { _actionObject = value; }
    }
    #endregion

    #region Action
    public string Action
    {
      get
      {
        // With no function object assigned, the getter returns String.Empty rather than null.
        if (_actionObject != null)
        {
          return _actionObject.ToString();
        }
        return String.Empty;
      }
      // Any value assigned here is ignored. The text comes only from Func, so change Func to
      // change what Action returns.
      set { }
    }
    #endregion

    #region Label
    public string Label
    {
      get { return _label; }
      set { _label = value; }
    }
    #endregion

    #region Data
    public string Data
    {
      get { return _data; }
      set { _data = value; }
    }
    #endregion

    #region Raw Data
    /// <summary>
    /// This property is read-only. Clone passes this value, not Data, as the data argument of the
    /// new menu.
    /// </summary>
    public string RawData
    {
      get { return _rawData; }
    }
    #endregion

    #region User
    public ManagedCfgUser User
    {
      get { return _user; }
      set { _user = value; }
    }
    #endregion

    #region UserRights
    public ManagedCfgUserRights UserRights
    {
      get { return _userrights; }
      set { _userrights = value; }
    }
    #endregion

    #region Valid
    /***************************************************************
    *                                                              *
    * Validate the macro - always considered valid.                *
    *                                                              *
    ***************************************************************/
    public bool Valid
    {
      // U1 marshals the bool as a single byte for unmanaged callers. The value is true for every
      // menu, whatever its key, label or data.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return true; }
    }
    #endregion

    #region User right provided menu.
    /***************************************************************
    *                                                              *
    * Returns whether or not the menu is provided by user rights.  *
    *                                                              *
    ***************************************************************/
    public bool UserRightProvidedMenu
    {
      // This returns _userrightkey, the same flag that Clone passes as the userright argument when
      // it builds the copy.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return _userrightkey; }
    }
    #endregion

    #region Whether this menu is user based or not
    /***************************************************************
    *                                                              *
    * Returns whether or not the manage item is user based         *
    *                                                              *
    ***************************************************************/
    public bool IsUserBased
    {
      // This is fixed at false, even when the menu was built with a user.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return false; }
    }
    #endregion

	#region Whether this menu is user based or not
    /***************************************************************
    *                                                              *
    * Returns whether or not the manage item is username based     *
    *                                                              *
    ***************************************************************/
    public bool IsUserNameBased
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return false; }
    }
    #endregion

	#region Whether this menu is hunt group based or not
    /***************************************************************
    *                                                              *
    * Returns whether or not the manage item is hunt group based   *
    *                                                              *
    ***************************************************************/
    public bool IsHuntGroupBased
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return false; }
    }
    #endregion

	#region Whether this menu is telephone based or not
    /***************************************************************
    *                                                              *
    * Returns whether or not the manage item is telephone based    *
    *                                                              *
    ***************************************************************/
    public bool IsTelephoneNumberBased
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return false; }
    }
    #endregion

    #region Whether this menu requires additional data
    /***************************************************************
    *                                                              *
    * Returns whether or not the manage item needs additional data *
    *                                                              *
    ***************************************************************/
    public bool RequiresAdditionalData
    {
      // This is fixed at true for every menu.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return true; }
    }
    #endregion

    #region ICloneable i/face implementation
    public virtual object Clone()
    {
      ManagedDSSMenu temp;
      // A non-null user decides the branch, and otherwise the user-rights overload runs, even when
      // _userrights is also null. For example, a menu built from user rights has _user set to
      // null, so the second branch runs.
      if (_user != null)
      {
        // The label-taking overload is used so that the label carries over, including a null one.
        // Func and Data are not passed themselves; only _rawData goes in as the data argument,
        // together with the key and flag.
        temp = new ElderixProductivity.Configuration.ManagedDSSMenu(_user, _keyNo, _label, _rawData, _userrightkey);
      }
      else
      {
        // The copy gets the same user-rights object rather than a new one, so changes made through
        // either menu's UserRights reference reach the same instance.
        temp = new ElderixProductivity.Configuration.ManagedDSSMenu(_userrights, _keyNo, _label, _rawData, _userrightkey);
      }

      return temp;
    }//Clone

    #endregion //ICloneable i/face implementation.


    #region Private Members.

		/// <summary>Emulation function object representation.</summary>
    private ManagedEmulationFunction _actionObject;

		/// <summary>The user associated with the menu, if user based.</summary>
    private ManagedCfgUser _user;

		/// <summary>The user rights associated with the menu, if user-rights based</summary>
    private ManagedCfgUserRights _userrights;

		/// <summary>Key number.</summary>
    private int _keyNo;

		/// <summary>Menu label.</summary>
    private string _label;

	  /// <summary>Menu data.</summary>
    private string _data;

	  /// <summary>Menu raw data.</summary>
    private string _rawData;

	  /// <summary>If user-rights are applied</summary>
    private bool _userrightkey;

    #endregion  //Private Members
  }
}
