/*
 * Pairs one connection mode with its display text and info text for the mode selection list.
 */
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  public class MobilfunkConnectionModeDropdownViewModel {
    public MobilfunkConnectionModeEnum ConnectionMode { get; set; }

    public string DisplayValue { get; set; }
    public string DisplayInfo { get; set; }
  }
}
