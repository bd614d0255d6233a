/*
 * Tracks which cells of a 14-by-6 grid of shop items are bought. Each cell is mirrored in
 * PlayerPrefs under a key made of a character number, the word "item", the row and the column, and
 * each column has one lock object that is shown or hidden. Start loads the grid for
 * ButtonManager.redBrojLika through Init. Each Kupljen method marks one cell, saves it and hides
 * that column's lock, while OtkljucajSve and ZakljucajSve set or clear every cell for characters 0
 * to 3. CheckIsUnlock sets each lock from the saved flags, ButtonManager's locked-item list and
 * whether AD_tools2 reports a video, and the grid is static, so all instances share it.
 */
using System;
using UnityEngine;
using System.Diagnostics;

public class ShopItemsScript : MonoBehaviour
{

    /// <summary>
    /// Lock objects indexed by column. The Kupljen methods, RemoveLocks and CheckIsUnlock use slots
    /// 0 to 5, so the array needs at least six entries, while ZakljucajSve turns on every entry
    /// however many there are.
    /// </summary>
    public GameObject[] katanci;

    /// <summary>
    /// Static grid of 14 rows by 6 columns shared by all instances, where 1 means bought and 0
    /// means not. It holds one character's data at a time: Init overwrites it for the given
    /// character, while the Kupljen methods write it without regard to charNum.
    /// </summary>
    public static int[,] tabel = new int[14, 6];

    // Use this for initialization
    void Start()
    {
        // Loads the grid for the character number ButtonManager holds when this component starts;
        // a later change to that number leaves the grid as loaded here until Init runs again.
        Init(ButtonManager.redBrojLika);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Rebuilds the whole grid from PlayerPrefs, with 0 for keys never saved, so a character with
    /// no saved data gets an all-zero grid; it does not touch any lock object.
    /// </summary>
    public void Init(int charNum)
    {
        for (int y = 0; y < 14; y++)
        {
            for (int z = 0; z < 6; z++)
            {
                // Key example: charNum 2, row 11, column 4 gives "2item114". The column is always
                // one digit, so row 1 and row 11 can never produce the same key.
                tabel[y, z] = PlayerPrefs.GetInt(charNum.ToString() + "item" + y.ToString() + z.ToString(), 0);
            }
        }
    }

    /// <summary>
    /// Otkljucaj sve 
    /// </summary>
    public void OtkljucajSve()
    {
        // Runs the full 84-call sequence once for each character number 0 to 3, so 336 keys are
        // set to 1. The grid receives the same 84 ones four times, and locks 0 to 5 end up hidden.
        for (int ind = 0; ind < 4; ind++)
        {
            // Calls go row by row, and the last digit of each method name is the column, which is
            // also the lock index it hides.
            Kupljen00(ind);
            Kupljen01(ind);
            Kupljen02(ind);
            Kupljen03(ind);
            Kupljen04(ind);
            Kupljen05(ind);

            Kupljen10(ind);
            Kupljen11(ind);
            Kupljen12(ind);
            Kupljen13(ind);
            Kupljen14(ind);
            Kupljen15(ind);

            Kupljen20(ind);
            Kupljen21(ind);
            Kupljen22(ind);
            Kupljen23(ind);
            Kupljen24(ind);
            Kupljen25(ind);

            Kupljen30(ind);
            Kupljen31(ind);
            Kupljen32(ind);
            Kupljen33(ind);
            Kupljen34(ind);
            Kupljen35(ind);

            Kupljen40(ind);
            Kupljen41(ind);
            Kupljen42(ind);
            Kupljen43(ind);
            Kupljen44(ind);
            Kupljen45(ind);

            Kupljen50(ind);
            Kupljen51(ind);
            Kupljen52(ind);
            Kupljen53(ind);
            Kupljen54(ind);
            Kupljen55(ind);

            Kupljen60(ind);
            Kupljen61(ind);
            Kupljen62(ind);
            Kupljen63(ind);
            Kupljen64(ind);
            Kupljen65(ind);

            Kupljen70(ind);
            Kupljen71(ind);
            Kupljen72(ind);
            Kupljen73(ind);
            Kupljen74(ind);
            Kupljen75(ind);

            Kupljen80(ind);
            Kupljen81(ind);
            Kupljen82(ind);
            Kupljen83(ind);
            Kupljen84(ind);
            Kupljen85(ind);

            Kupljen90(ind);
            Kupljen91(ind);
            Kupljen92(ind);
            Kupljen93(ind);
            Kupljen94(ind);
            Kupljen95(ind);

            Kupljen100(ind);
            Kupljen101(ind);
            Kupljen102(ind);
            Kupljen103(ind);
            Kupljen104(ind);
            Kupljen105(ind);

            Kupljen110(ind);
            Kupljen111(ind);
            Kupljen112(ind);
            Kupljen113(ind);
            Kupljen114(ind);
            Kupljen115(ind);

            Kupljen120(ind);
            Kupljen121(ind);
            Kupljen122(ind);
            Kupljen123(ind);
            Kupljen124(ind);
            Kupljen125(ind);

            Kupljen130(ind);
            Kupljen131(ind);
            Kupljen132(ind);
            Kupljen133(ind);
            Kupljen134(ind);
            Kupljen135(ind);
        }
    }



    /// <summary>
    /// Zakljuc vse
    /// </summary>
    public void ZakljucajSve()
    {
        // Clears the shared grid first so the in-memory state matches the zeros written to
        // PlayerPrefs below.
        for (int ind1 = 0; ind1 < 14; ind1++)
        {
            for (int ind2 = 0; ind2 < 6; ind2++)
            {
                tabel[ind1, ind2] = 0;
            }
        }

        // Shows every entry in the array, not only the first six, so any extra lock objects are
        // turned on as well.
        for (int i = 0; i < katanci.Length; i++)
        {
            katanci[i].SetActive(true);
        }

        // Writes 0 for characters 0 to 3 only, giving 4 × 14 × 6 = 336 keys, the same set
        // OtkljucajSve writes 1 to. Saved data under any other character number is left as it was.
        for (int ind0 = 0; ind0 < 4; ind0++)
        {
            for (int ind1 = 0; ind1 < 14; ind1++)
            {
                for (int ind2 = 0; ind2 < 6; ind2++)
                {
                    // Uses the same key layout as Init, for example character 3, row 0, column 5
                    // gives "3item05".
                    PlayerPrefs.SetInt(ind0.ToString() + "item" + ind1.ToString() + ind2.ToString(), 0);
                }
            }
        }
    }

    //redni broj za svakog lika - u PlayerPrefs 
    public void Kupljen00(int charNum)
    {
        // Every Kupljen method follows this pattern: set the cell to 1, save 1 under the
        // character's key, then hide the lock for that column. For character 0 this one writes
        // "0item00".
        tabel[0, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item00", 1); katanci[0].SetActive(false);
    }

    public void Kupljen01(int charNum)
    {
        tabel[0, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item01", 1); katanci[1].SetActive(false);
    }

    public void Kupljen02(int charNum)
    {
        tabel[0, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item02", 1); katanci[2].SetActive(false);
    }

    public void Kupljen03(int charNum)
    {
        tabel[0, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item03", 1); katanci[3].SetActive(false);
    }

    public void Kupljen04(int charNum)
    {
        tabel[0, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item04", 1); katanci[4].SetActive(false);
    }

    public void Kupljen05(int charNum)
    {
        tabel[0, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item05", 1); katanci[5].SetActive(false);
    }

    //1

    public void Kupljen10(int charNum)
    {
        // Row 1 reuses the same six locks as row 0 because the lock index is the column, so buying
        // cell 1,0 hides the same object as cell 0,0.
        tabel[1, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item10", 1); katanci[0].SetActive(false);
    }

    public void Kupljen11(int charNum)
    {
        tabel[1, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item11", 1); katanci[1].SetActive(false);
    }

    public void Kupljen12(int charNum)
    {
        tabel[1, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item12", 1); katanci[2].SetActive(false);
    }

    public void Kupljen13(int charNum)
    {
        tabel[1, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item13", 1); katanci[3].SetActive(false);
    }

    public void Kupljen14(int charNum)
    {
        tabel[1, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item14", 1); katanci[4].SetActive(false);
    }

    public void Kupljen15(int charNum)
    {
        tabel[1, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item15", 1); katanci[5].SetActive(false);
    }
    //2

    public void Kupljen20(int charNum)
    {
        tabel[2, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item20", 1); katanci[0].SetActive(false);
    }

    public void Kupljen21(int charNum)
    {
        tabel[2, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item21", 1); katanci[1].SetActive(false);
    }

    public void Kupljen22(int charNum)
    {
        tabel[2, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item22", 1); katanci[2].SetActive(false);
    }

    public void Kupljen23(int charNum)
    {
        tabel[2, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item23", 1); katanci[3].SetActive(false);
    }

    public void Kupljen24(int charNum)
    {
        tabel[2, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item24", 1); katanci[4].SetActive(false);
    }

    public void Kupljen25(int charNum)
    {
        tabel[2, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item25", 1); katanci[5].SetActive(false);
    }

    //3

    public void Kupljen30(int charNum)
    {
        tabel[3, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item30", 1); katanci[0].SetActive(false);
    }

    public void Kupljen31(int charNum)
    {
        tabel[3, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item31", 1); katanci[1].SetActive(false);
    }

    public void Kupljen32(int charNum)
    {
        tabel[3, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item32", 1); katanci[2].SetActive(false);
    }

    public void Kupljen33(int charNum)
    {
        tabel[3, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item33", 1); katanci[3].SetActive(false);
    }

    public void Kupljen34(int charNum)
    {
        tabel[3, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item34", 1); katanci[4].SetActive(false);
    }

    public void Kupljen35(int charNum)
    {
        tabel[3, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item35", 1); katanci[5].SetActive(false);
    }
    //4

    public void Kupljen40(int charNum)
    {
        tabel[4, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item40", 1); katanci[0].SetActive(false);
    }

    public void Kupljen41(int charNum)
    {
        tabel[4, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item41", 1); katanci[1].SetActive(false);
    }

    public void Kupljen42(int charNum)
    {
        tabel[4, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item42", 1); katanci[2].SetActive(false);
    }

    public void Kupljen43(int charNum)
    {
        tabel[4, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item43", 1); katanci[3].SetActive(false);
    }

    public void Kupljen44(int charNum)
    {
        tabel[4, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item44", 1); katanci[4].SetActive(false);
    }

    public void Kupljen45(int charNum)
    {
        tabel[4, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item45", 1); katanci[5].SetActive(false);
    }
    //5

    public void Kupljen50(int charNum)
    {
        tabel[5, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item50", 1); katanci[0].SetActive(false);
    }

    public void Kupljen51(int charNum)
    {
        tabel[5, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item51", 1); katanci[1].SetActive(false);
    }

    public void Kupljen52(int charNum)
    {
        tabel[5, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item52", 1); katanci[2].SetActive(false);
    }

    public void Kupljen53(int charNum)
    {
        tabel[5, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item53", 1); katanci[3].SetActive(false);
    }

    public void Kupljen54(int charNum)
    {
        tabel[5, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item54", 1); katanci[4].SetActive(false);
    }

    public void Kupljen55(int charNum)
    {
        tabel[5, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item55", 1); katanci[5].SetActive(false);
    }
    //6

    public void Kupljen60(int charNum)
    {
        tabel[6, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item60", 1); katanci[0].SetActive(false);
    }

    public void Kupljen61(int charNum)
    {
        tabel[6, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item61", 1); katanci[1].SetActive(false);
    }

    public void Kupljen62(int charNum)
    {
        tabel[6, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item62", 1); katanci[2].SetActive(false);
    }

    public void Kupljen63(int charNum)
    {
        tabel[6, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item63", 1); katanci[3].SetActive(false);
    }

    public void Kupljen64(int charNum)
    {
        tabel[6, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item64", 1); katanci[4].SetActive(false);
    }

    public void Kupljen65(int charNum)
    {
        tabel[6, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item65", 1); katanci[5].SetActive(false);
    }
    //7

    public void Kupljen70(int charNum)
    {
        tabel[7, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item70", 1); katanci[0].SetActive(false);
    }

    public void Kupljen71(int charNum)
    {
        tabel[7, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item71", 1); katanci[1].SetActive(false);
    }

    public void Kupljen72(int charNum)
    {
        tabel[7, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item72", 1); katanci[2].SetActive(false);
    }

    public void Kupljen73(int charNum)
    {
        tabel[7, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item73", 1); katanci[3].SetActive(false);
    }

    public void Kupljen74(int charNum)
    {
        tabel[7, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item74", 1); katanci[4].SetActive(false);
    }

    public void Kupljen75(int charNum)
    {
        tabel[7, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item75", 1); katanci[5].SetActive(false);
    }
    //8

    public void Kupljen80(int charNum)
    {
        tabel[8, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item80", 1); katanci[0].SetActive(false);
    }

    public void Kupljen81(int charNum)
    {
        tabel[8, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item81", 1); katanci[1].SetActive(false);
    }

    public void Kupljen82(int charNum)
    {
        tabel[8, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item82", 1); katanci[2].SetActive(false);
    }

    public void Kupljen83(int charNum)
    {
        tabel[8, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item83", 1); katanci[3].SetActive(false);
    }

    public void Kupljen84(int charNum)
    {
        tabel[8, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item84", 1); katanci[4].SetActive(false);
    }

    public void Kupljen85(int charNum)
    {
        tabel[8, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item85", 1); katanci[5].SetActive(false);
    }
    //9

    public void Kupljen90(int charNum)
    {
        tabel[9, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item90", 1); katanci[0].SetActive(false);
    }

    public void Kupljen91(int charNum)
    {
        tabel[9, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item91", 1); katanci[1].SetActive(false);
    }

    public void Kupljen92(int charNum)
    {
        tabel[9, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item92", 1); katanci[2].SetActive(false);
    }

    public void Kupljen93(int charNum)
    {
        tabel[9, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item93", 1); katanci[3].SetActive(false);
    }

    public void Kupljen94(int charNum)
    {
        tabel[9, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item94", 1); katanci[4].SetActive(false);
    }

    public void Kupljen95(int charNum)
    {
        tabel[9, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item95", 1); katanci[5].SetActive(false);
    }
    //10

    public void Kupljen100(int charNum)
    {
        // From row 10 on the row has two digits, so the key grows by one character: character 1,
        // row 10, column 0 gives "1item100".
        tabel[10, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item100", 1); katanci[0].SetActive(false);
    }

    public void Kupljen101(int charNum)
    {
        tabel[10, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item101", 1); katanci[1].SetActive(false);
    }

    public void Kupljen102(int charNum)
    {
        tabel[10, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item102", 1); katanci[2].SetActive(false);
    }

    public void Kupljen103(int charNum)
    {
        tabel[10, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item103", 1); katanci[3].SetActive(false);
    }

    public void Kupljen104(int charNum)
    {
        tabel[10, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item104", 1); katanci[4].SetActive(false);
    }

    public void Kupljen105(int charNum)
    {
        tabel[10, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item105", 1); katanci[5].SetActive(false);
    }
    //11

    public void Kupljen110(int charNum)
    {
        tabel[11, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item110", 1); katanci[0].SetActive(false);
    }

    public void Kupljen111(int charNum)
    {
        tabel[11, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item111", 1); katanci[1].SetActive(false);
    }

    public void Kupljen112(int charNum)
    {
        tabel[11, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item112", 1); katanci[2].SetActive(false);
    }

    public void Kupljen113(int charNum)
    {
        tabel[11, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item113", 1); katanci[3].SetActive(false);
    }

    public void Kupljen114(int charNum)
    {
        tabel[11, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item114", 1); katanci[4].SetActive(false);
    }

    public void Kupljen115(int charNum)
    {
        tabel[11, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item115", 1); katanci[5].SetActive(false);
    }

    //12

    public void Kupljen120(int charNum)
    {
        tabel[12, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item120", 1); katanci[0].SetActive(false);
    }

    public void Kupljen121(int charNum)
    {
        tabel[12, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item121", 1); katanci[1].SetActive(false);
    }

    public void Kupljen122(int charNum)
    {
        tabel[12, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item122", 1); katanci[2].SetActive(false);
    }

    public void Kupljen123(int charNum)
    {
        tabel[12, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item123", 1); katanci[3].SetActive(false);
    }

    public void Kupljen124(int charNum)
    {
        tabel[12, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item124", 1); katanci[4].SetActive(false);
    }

    public void Kupljen125(int charNum)
    {
        tabel[12, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item125", 1); katanci[5].SetActive(false);
    }
    //13

    public void Kupljen130(int charNum)
    {
        // Last row: the first dimension of tabel is 14, so 13 is the highest row index any Kupljen
        // method writes.
        tabel[13, 0] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item130", 1); katanci[0].SetActive(false);
    }

    public void Kupljen131(int charNum)
    {
        tabel[13, 1] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item131", 1); katanci[1].SetActive(false);
    }

    public void Kupljen132(int charNum)
    {
        tabel[13, 2] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item132", 1); katanci[2].SetActive(false);
    }

    public void Kupljen133(int charNum)
    {
        tabel[13, 3] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item133", 1); katanci[3].SetActive(false);
    }

    public void Kupljen134(int charNum)
    {
        tabel[13, 4] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item134", 1); katanci[4].SetActive(false);
    }

    public void Kupljen135(int charNum)
    {
        tabel[13, 5] = 1; PlayerPrefs.SetInt(charNum.ToString() + "item135", 1); katanci[5].SetActive(false);
    }

    /// <summary>
    /// Logs the candidate name, then returns true when ButtonManager.lockedItems contains it and
    /// false otherwise; CheckIsUnlock can show a lock only on true.
    /// </summary>
    bool DaLiNijeNaSpisakuZakljucanih(string zakljucan)
    {
        UnityEngine.Debug.Log($"-----> Unlock: {zakljucan}");
        if (ButtonManager.lockedItems.Contains(zakljucan))
            return true;

        return false;
    }

    /// <summary>
    /// Builds a button name from a one-based slot number and ButtonManager.GetKomadOdece(). A
    /// result below 7 gives "dugmeElem" plus the number, and 7 or more gives "elem" plus the number
    /// plus "_m". For num 3 that is "dugmeElem3" when the result is 2 and "elem3_m" when it is 8.
    /// </summary>
    string ButtonNum(int num)
    {
        string newDugmeName = string.Empty;

        int odeca = ButtonManager.GetKomadOdece();
        if (odeca < 7)

        { newDugmeName = "dugmeElem" + num.ToString(); }
        else
        {
            newDugmeName = "elem" + num.ToString() + "_m";
        }
        return newDugmeName;
    }

    /// <summary>
    /// Hides locks 0 to 5 without touching the grid or PlayerPrefs, so a later CheckIsUnlock or
    /// ZakljucajSve can show them again.
    /// </summary>
    public void RemoveLocks()
    {
        for (int i = 0; i < 6; i++)
        {
            katanci[i].SetActive(false);
        }
    }

    /// <summary>
    /// Sets each of the six locks for the current item row. A lock stays hidden when that slot's
    /// saved flag is 1, when the slot's name is not on ButtonManager's locked list, or when no
    /// video is available; otherwise it is shown.
    /// </summary>
    public void CheckIsUnlock(int charNum)
    {
        // The video check runs once per call. isVideoReward keeps that answer because onVidej is
        // overwritten for each slot.
        bool onVidej = AD_tools2.DaLiImaVideo();
        bool isVideoReward = onVidej;

        int odeca = ButtonManager.GetKomadOdece();
        string buttonNum = string.Empty;

        // The saved-flag key uses the charNum argument and the field ButtonManager.komadOdece,
        // while the list lookup below uses ButtonManager.redBrojLika and GetKomadOdece(). Example:
        // charNum 1, komadOdece 4, i 2 reads "1item42".
        for (int i = 0; i < 6; i++)
        {
            // proveri da li je znaceno da je otkljucan 
            if (PlayerPrefs.GetInt(charNum.ToString() + "item" + ButtonManager.komadOdece.ToString() + i.ToString(), 0) == 1)
            { katanci[i].SetActive(false); continue; }

            // Button names are one-based, so i = 0 maps to "dugmeElem1" or "elem1_m".
            buttonNum = ButtonNum(i + 1);

            // The candidate name is the character number, then the item row, then the button name:
            // redBrojLika 1, odeca 3 and slot 0 give "13dugmeElem1".
            if (DaLiNijeNaSpisakuZakljucanih(ButtonManager.redBrojLika.ToString() + odeca.ToString() + buttonNum))
            { onVidej = isVideoReward; }
            else
                onVidej = false;

            // Only a slot that has no saved flag, is on the locked list and has a video available
            // shows its lock.
            if (onVidej)
            {
                katanci[i].SetActive(true);
            }
            else
            {
                katanci[i].SetActive(false);
            }
        }
    }
}
