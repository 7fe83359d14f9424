/*
 * Seeds a row in the Level table after enabling master-key access, deriving point rewards from a
 * logarithmic curve over the level number.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;



namespace IXTADOR.IxneLio.Shared.Business
{
    public static class LevelSeed
    {
        #region test

        public static async Task RallaraLevel25(string masterKey)
        {
            //We need access to Master key
            MSConnectionManager.ActivateMasterKeyAccess(masterKey);
            var leveltable = MSConnectionManager.MSClient.GetTable<Level>();

            for (int i = 5; i < 26; i++)
            {
                // Win points grow with the log of the level, and i - 3.9 keeps the argument
                // positive from i = 5. For example, i = 25 gives 3390.1195 × ln(21.1) ≈ 10337, and
                // draw points come out as 10337 / 3.0 ≈ 3446.
                int winPoints = (int)Math.Round(3390.1195 * Math.Log(i - 3.9));

                var level = new Level { LevelId = i, 
                    WinPoints = winPoints, 
                    DrawPoints = (int)Math.Round((winPoints/3.0)),
                    LosePoints = 0, 
                    WinMana = 920,
                    DrawMana = 700,
                    LoseMana = 5,
                    hintPrice = 300,
                    undoPrice = 230,
                    magnometerPrice = 620 };

                // Only level 25 is inserted; the levels built for i = 5 to 24 are not stored.
                if (i == 25) await leveltable.InsertAsync(level);
            }
        }

        #endregion
    }
}
