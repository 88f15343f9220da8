namespace ElderixProductivity.Configuration
{
  public partial class ManagedDSSMenu
  {
    /// <summary>
    /// Takes the key number, the data (kept both as given and as the menu's data) and whether user
    /// rights provide the menu.
    /// </summary>
    private void Init(int keyNo, string data, bool userright)
    {
      _keyNo = keyNo;
      _rawData = data;
      _data = data;
      _userrightkey = userright;
    }
  }
}
