/*
 * Wraps a user's native short-code list so managed code can count its entries and fetch them as
 * ManagedCfgShortCode objects tied to one ManagedCfgSystem.
 */
using System;

public class ManagedShortCodeList
{
    private unsafe OSIndirectList* _shortCodeList;
    private ManagedCfgSystem _systemdata;
    public unsafe ManagedShortCodeList(ManagedCfgSystem mSystem, OSIndirectList* list)
    {
        this._shortCodeList = list;
        this._systemdata = mSystem;
    }
    public unsafe ManagedCfgShortCode GetShortCode(int Index)
    {
        // Each call returns a new wrapper, or null when osindal_get_item finds no item at Index.
        var value = (CfgShortCode*)NativeMethods.osindal_get_item((OSLink*)_shortCodeList, Index);
        if (value != null)
        {
            return new ManagedCfgShortCode(_systemdata, _systemdata, value);
        }

        return null;
    }
    /// <summary>
    /// The native short code list of a user.
    /// </summary>
    public static unsafe OSIndirectList* FromIndirectListObj(CfgUser* user)
    {
        // Returns a pointer into the user struct itself, valid only while that struct lives.
        return &user->poorOne_cfgUserRights.ShortCodes;
    }
    public ManagedCfgSystem ObjectsManagedSystem()
    {
        return _systemdata;
    }

    public unsafe int Count
    {
        get
        {
            // Read straight from the native list at byte offset 20.
            return *(int*)((byte*)_shortCodeList + 20);
        }
    }
}
