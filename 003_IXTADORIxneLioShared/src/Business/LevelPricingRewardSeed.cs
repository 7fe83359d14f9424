/*
 * Recomputes booster prices and mana rewards for levels 5 through 26 with master-key access.
 * Levels are fetched, priced and updated one at a time in ascending order, because each level's
 * hint price comes from the previous level's win reward, kept in static state between iterations.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business
{
  public static class LevelPricingRewardSeed
  {
    private const double _coefficient = 1.1;
    private const int    _base        = 10;
    /// <summary>
    /// Every computed price and reward is rounded up to a multiple of this value, so 3.75 becomes 5
    /// and 5.5 becomes 10.
    /// </summary>
    private const double _ceilingSignificance = 5;
    private const double _drawFactor  = 0.70;
    /// <summary>
    /// With a zero factor, LoseMana always rounds to 0.
    /// </summary>
    private const double _lossFactor  = 0.00;
    private const int    _magnometerFactor = 2;
    private const double _hintPriceFactor = 0.75;
    private const int    _firstLevelId = 5;
    private const int    _lastLevelId = 26;
    private const int _firstLevelReward = 5;
    private static int _currentLevelId;
    
    public static async Task Start(string masterKey)
    {
      MSConnectionManager.ActivateMasterKeyAccess(masterKey);

      _currentLevelId = _firstLevelId;

      while (_currentLevelId <= _lastLevelId)
      {
        // Retrieve level which rewards need to be computed.
        IMobileServiceTableQuery<Level> levelTable = MSConnectionManager
          .MSClient
          .GetTable<Level>()
          .Where(l => l.LevelId == _currentLevelId)
          .Take(1);

        _currentLevel = (await levelTable.ToListAsync()).FirstOrDefault();

        // First level in the series has free boosters.
        if (_currentLevelId == _firstLevelId)
        { 
          _currentLevel.hintPrice       = 0;
          _currentLevel.undoPrice       = 0;
          _currentLevel.magnometerPrice = 0;
          _currentLevel.WinMana         = _firstLevelReward;
        }
        else
        { 
          // The hint price spreads the previous win reward over this level's expected helps; e.g.
          // level 6 gets 5 / 1 = 5, magnometer 10, undo 3.75 rounded to 5, and WinMana 5 * 1 * 1.1
          // = 5.5 rounded to 10.
          _currentLevel.hintPrice = Convert.ToInt32(Math.Ceiling(_previousLevel.WinMana / _helpAmountRequiredPerLevel[_currentLevelId - _firstLevelId] / _ceilingSignificance) * _ceilingSignificance);
          _currentLevel.magnometerPrice = _currentLevel.hintPrice * _magnometerFactor;
          _currentLevel.undoPrice       = Convert.ToInt32(Math.Ceiling(_currentLevel.hintPrice * _hintPriceFactor / _ceilingSignificance) * _ceilingSignificance);
          // The next level's help count is clamped to the last entry, so level 26 reads index 21
          // instead of 22.
          _currentLevel.WinMana         = Convert.ToInt32(Math.Ceiling(_currentLevel.hintPrice * _helpAmountRequiredPerLevel[Math.Min(_currentLevelId - _firstLevelId + 1, _helpAmountRequiredPerLevel.Length - 1)] * _coefficient / _ceilingSignificance) * _ceilingSignificance);
        }

        _currentLevel.DrawMana = Convert.ToInt32(Math.Ceiling(_currentLevel.WinMana * _drawFactor / _ceilingSignificance) * _ceilingSignificance);
        _currentLevel.LoseMana = Convert.ToInt32(Math.Ceiling(_currentLevel.WinMana * _lossFactor / _ceilingSignificance) * _ceilingSignificance);

        // Update the level line on the server.
        await MSConnectionManager
          .MSClient
          .GetTable<Level>()
          .UpdateAsync(_currentLevel);

        // Lets the next iteration derive its hint price from this level's WinMana.
        _previousLevel = _currentLevel;
        _currentLevel = null;
        _currentLevelId++;
      }
    }

    /// <summary>
    /// Indexed by level id minus 5; the 22 entries cover levels 5 to 26, and the leading zero is
    /// never divided by.
    /// </summary>
    private static readonly int[] _helpAmountRequiredPerLevel = new int[] 
    { 
      0, 1, 1, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 
    };

    private static Level _previousLevel = null;

    private static Level _currentLevel = null;
  }
}
