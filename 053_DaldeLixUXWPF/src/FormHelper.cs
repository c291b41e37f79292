namespace DaldeLix.UX.WPF
{
  using Microsoft.Win32;

  internal static class FormHelper
  {
    /// <summary>
    /// Gets the product registry key path built from company, suite and product names.
    /// </summary>
    public static string GetProductRegKey(IConsoleConfig consoleConfig)
    {
      Microsoft.Requires.NotNull(consoleConfig, nameof(consoleConfig));
      // A blank or whitespace suite name leaves the suite level out, e.g. company "A", product "C"
      // gives SOFTWARE\A\C instead of SOFTWARE\A\B\C.
      if (!string.IsNullOrWhiteSpace(consoleConfig.SuiteName))
      {
        return $"SOFTWARE\\{consoleConfig.CompanyName}\\{consoleConfig.SuiteName}\\{consoleConfig.ProductName}";
      }

      return "SOFTWARE\\" + consoleConfig.CompanyName + "\\" + consoleConfig.ProductName;
    }

    /// <summary>
    /// Opens or creates the given product registry key under the current user.
    /// </summary>
    public static RegistryKey GetRegKeyAppProduct(string productRegKey)
    {
      // CreateSubKey opens the key when it exists and creates it otherwise, so the path must not
      // be blank.
      Microsoft.Requires.NotNullOrWhiteSpace(productRegKey, nameof(productRegKey));
      return Registry.CurrentUser.CreateSubKey(productRegKey);
    }
  }
}
