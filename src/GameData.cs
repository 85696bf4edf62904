using UnityEngine;
using UnityEngine.UI;



public static class GameData
{
    public static bool RefreshDataAll = true;
    public static bool 是否处于初始化过程中;

    private static int 新手引导阀 = 1;
    private static int DataBo数 = 1;
    private static int DataGold = 999999999;

    private static int[] DataTrLever = new int[] { 1, 1, 1, 1 };
    private static int[] DataTrSpotSurplus= new int[] { 1, 1, 1, 1 };
    private static int[] DataTrHpSpot= new int[4];
    private static int[] DataTrAttSpot= new int[4];
    private static int[] DataTrAttSPSpot= new int[4];
    private static int[] DataTrAttRGSpot= new int[4];


    private static readonly float[] DataTrHpCur = new float[] { 999, 999,999, 999};         //现在血量
    private static readonly float[] DataTrHpMax = new float[] { 21,22,23,24 };         //目前最大血量
    private static readonly float[] DataTrHpBl = new float[] { 1, 1, 1, 1 };            //血量比
    private static readonly float[] DataTrAtt = new float[] { 1, 2, 3, 4 };            //显示用 攻击力
    private static readonly float[] DataTrAttSP = new float[] { 0.2f, 1.5f, 3.5f, 1};         //显示用 攻速
    private static readonly float[] DataTrAttRG = new float[] { 3, 6, 10, 4 };         //显示用 索敌
    //初始基础值
    private static readonly float[] DataTrHp_基础值 = new float[] { 100, 50,30, 100 };
    private static readonly float[] DataTrAtt_基础值 = new float[] { 10, 2, 1, 5 };
    private static readonly float[] DataTrAttSP_基础值 = new float[] {0.1f, 0.5f,  1,0.5f};
    private static readonly float[] DataTrAttRG_基础值 = new float[] { 3.5f, 7  , 12,5};



    private static int 回血死亡累计数 = 0;

    private static float[] DataTrAttValue = new float[4];
    private static int[] DataTrDeathEnemy = new int[4];


    private static readonly float[] 每个塔HP增长值 = new float[] { 50, 20,30,10 };
    private static readonly float[] 每个塔Atk增长值 = new float[] {30,10,1, 2 };
    private static readonly float[] 每个塔AtkSP增长值 = new float[] { 0.004f, 0.045f, 1,0.018f };
    private static readonly float[] 每个塔AtkRG增长值 = new float[] { 0.01f, 0.04f, 0.1f,0.03f };


    //********************基础数值，系统的数据，用于初始化啥的*********************************
    private static readonly int 新手引导阀_cs = 1;
    private static readonly int DataBo数_cs = 1;
    private static readonly  int DataGold_cs = 10;

    private static readonly int[] DataTrLever_cs = new int[] { 1, 1, 1, 1 };
    private static readonly int[] DataTrSpotSurplus_cs = new int[] { 1, 1, 1, 1 };
    private static readonly int[] DataTrHpSpot_cs = new int[4];
    private static readonly int[] DataTrAttSpot_cs = new int[4];
    private static readonly int[] DataTrAttSPSpot_cs = new int[4];
    private static readonly int[] DataTrAttRGSpot_cs = new int[4];


    private static readonly float[] DataTrAttValue_cs = new float[4];
    private static readonly int[] DataTrDeathEnemy_cs = new int[4];



    public static int GetDataGold () 
    {
        #if UNITY_EDITOR

        return 888888888;

        #endif


        return DataGold; 
    }

    public static void AddDataGold(int cValue) 
    {
        DataGold = DataGold + cValue;
        RefreshDataAll = true;
    }


    public static int GetDataTrLever(int cTrID)
    {
        return DataTrLever[cTrID];
    }

    /// <summary>
    /// 塔等级，增加
    /// </summary>
    public static void AddDataTrLever(int cTrID, int cValue) 
    {

        

        DataTrLever[cTrID] = DataTrLever[cTrID] + cValue;
        ES3.Save("fwq_DataTrLever", DataTrLever);

        //升级送的四项属性不花剩余点数：下面四个加点各扣一点，先补上
        AddDataTrSpotSurplus(cTrID, 4 * cValue);
        AddDataTrHpSpot(cTrID, cValue);
        AddDataTrAttSpot(cTrID, cValue);
        AddDataTrAttSPSpot(cTrID, cValue);
        AddDataTrAttRGSpot(cTrID, cValue);

        RefreshDataAll = true;
    }

    public static int GetDataTrSpotSurplus(int cTrID)
    {
        return DataTrSpotSurplus[cTrID];
    }

    public static void AddDataTrSpotSurplus(int cTrID, int cValue)
    {
        DataTrSpotSurplus[cTrID] = DataTrSpotSurplus[cTrID] + cValue;
        ES3.Save("fwq_DataTrSpotSurplus", DataTrSpotSurplus);
        RefreshDataAll = true;
    }


    public static void AddDataTrHpSpot(int cTrID, int cValue)
    {
        DataTrHpSpot[cTrID] = DataTrHpSpot[cTrID] + cValue;

        Debug.Log("cTrID = " + cTrID + "  GetTrHpMax(cTrID) = " + GetTrHpMax(cTrID));

        AddDataTrSpotSurplus(cTrID, -cValue);
        SetTrHpMax(cTrID);
        ES3.Save("fwq_DataTrHpSpot", DataTrHpSpot);

        ScrTrManageCC.Instance.当前操作塔.LoadHpMax (GetTrHpMax(cTrID) );

        AddDataTrHpCur(cTrID, (int)(cValue * 每个塔HP增长值[cTrID]));
        RefreshDataAll = true;

    }
    public static void SetTrHpMax(int cTrID)
    {
        DataTrHpMax[cTrID] = DataTrHpSpot[cTrID] * 每个塔HP增长值[cTrID] + DataTrHp_基础值[cTrID];
        ES3.Save("fwq_DataTrHp", DataTrHpMax);
        RefreshDataAll = true;
    }
    public static float GetTrHpMax(int cTrID)
    {
        DataTrHpMax[cTrID] = DataTrHpSpot[cTrID] * 每个塔HP增长值[cTrID] + DataTrHp_基础值[cTrID];
        return DataTrHpMax[cTrID];
    }




    public static void AddDataTrHpCur(int cTrID,int cValue) 
    {
         
        

        DataTrHpCur[cTrID] = DataTrHpCur[cTrID] + cValue;
        if (DataTrHpCur[cTrID] >= DataTrHpMax[cTrID])
        {
            DataTrHpCur[cTrID] = DataTrHpMax[cTrID];
        }

        ScrTrManageCC.Instance.Tr_z[cTrID].LoadHpCur (GetTrHpCur(cTrID)  );


        ScrUIRightPanle.Instance.SetHPCurUI(GetTrHpBl_z());
        RefreshDataAll = true;
    }
    public static void Add_百分比_DataTrHpCur(int cTrID, float cValue)
    {
        DataTrHpCur[cTrID] = DataTrHpCur[cTrID] * cValue;
        if (DataTrHpCur[cTrID] > DataTrHpMax[cTrID])
        {
            DataTrHpCur[cTrID] = DataTrHpMax[cTrID];
        }
        ScrTrManageCC.Instance.Tr_z[cTrID].LoadHpCur(GetTrHpCur(cTrID));
        RefreshDataAll = true;
    }
    public static float[] Set初始TrHpCur_z() 
    {
        for (int i = 0; i < 4; i++)
        {
            DataTrHpCur[i] = DataTrHpMax[i];
            ScrTrManageCC.Instance.Tr_z[i].LoadHpCur(DataTrHpCur[i]);
        }
        return DataTrHpCur;
    }
    
    

    public static float GetTrHpCur(int cTrID)
    {
        return DataTrHpCur[cTrID];
    }
    public static float[] GetTrHpBl_z()
    {
        for (int i = 0; i < 4; i++)
        {
            DataTrHpBl[i] = DataTrHpCur[i] / DataTrHpMax[i];

            if (DataTrHpBl[i] <= 0)
            {
                DataTrHpBl[i] = 0;
            }
        }

        return DataTrHpBl;
    }





    public static void AddDataTrAttSpot(int cTrID,int cValue)
    {
        DataTrAttSpot[cTrID] = DataTrAttSpot[cTrID] + cValue;

        AddDataTrSpotSurplus(cTrID, -cValue);
        SetTrAtt(cTrID);
        ES3.Save("fwq_DataTrAttSpot", DataTrAttSpot);

        ScrTrManageCC.Instance.当前操作塔.LoadAtk(GetTrAtt(cTrID));

        RefreshDataAll = true;
    }
    public static void SetTrAtt(int cTrID)
    {
        DataTrAtt[cTrID] = DataTrAttSpot[cTrID] * 每个塔Atk增长值[cTrID]+ DataTrAtt_基础值[cTrID];

        ES3.Save("fwq_DataTrAtt", DataTrAtt);
        RefreshDataAll = true;
    }
    public static float GetTrAtt(int cTrID)
    {
        DataTrAtt[cTrID] = DataTrAttSpot[cTrID] * 每个塔Atk增长值[cTrID] + DataTrAtt_基础值[cTrID];

        return DataTrAtt[cTrID];
    }



    public static void AddDataTrAttSPSpot(int cTrID, int cValue)
    {
        DataTrAttSPSpot[cTrID] = DataTrAttSPSpot[cTrID] + cValue;

        AddDataTrSpotSurplus(cTrID, -cValue);
        SetTrAttSP(cTrID);
        ES3.Save("fwq_DataTrAttSPSpot", DataTrAttSPSpot);
        ScrTrManageCC.Instance.当前操作塔.LoadAtkSP(GetTrAttSP(cTrID));
        RefreshDataAll = true;
    }
    public static void SetTrAttSP(int cTrID)
    {
        DataTrAttSP[cTrID] = DataTrAttSPSpot[cTrID] * 每个塔AtkSP增长值[cTrID]+ DataTrAttSP_基础值[cTrID];

        ES3.Save("fwq_DataTrAttSP", DataTrAttSP);
        RefreshDataAll = true;
    }
    public static float GetTrAttSP(int cTrID)
    {
        DataTrAttSP[cTrID] = DataTrAttSPSpot[cTrID] * 每个塔AtkSP增长值[cTrID] + DataTrAttSP_基础值[cTrID];
        
        return DataTrAttSP[cTrID];
    }





    public static void AddDataTrAttRGSpot(int cTrID, int cValue)
    {
        DataTrAttRGSpot[cTrID] = DataTrAttRGSpot[cTrID] + cValue;

        AddDataTrSpotSurplus(cTrID, -cValue);
        SetTrAttRG(cTrID);
        ES3.Save("fwq_DataTrAttRGSpot", DataTrAttRGSpot);
        ScrTrManageCC.Instance.当前操作塔.LoadAtkRG(GetTrAttRG(cTrID));
        RefreshDataAll = true;
    }
    public static void SetTrAttRG(int cTrID)
    {
        DataTrAttRG[cTrID] = DataTrAttRGSpot[cTrID] * 每个塔AtkRG增长值[cTrID] + DataTrAttRG_基础值[cTrID];

        ES3.Save("fwq_DataTrAttRG", DataTrAttRG);
        RefreshDataAll = true;
    }
    public static float GetTrAttRG(int cTrID)
    {
        DataTrAttRG[cTrID] = DataTrAttRGSpot[cTrID] * 每个塔AtkRG增长值[cTrID] + DataTrAttRG_基础值[cTrID];

        return DataTrAttRG[cTrID];
    }






    public static int Get升级需要的金币(int cValue)
    {
        for (int i = 0; i < 999; i++)
        {
            if (cValue == i)
            {
                return cValue * cValue * cValue + 10 * cValue;
            }
        }
        return 1;

    }




    public static int[] GetDataTrDeathEnemy()
    {
        return DataTrDeathEnemy;
    }
    public static void AddDataTrDeathEnemy(int cTrID, int cValue,int cHowmuch)
    {
        DataTrDeathEnemy[cTrID] = DataTrDeathEnemy[cTrID] + cValue;
        
        
        回血死亡累计数 += 1;
        if (回血死亡累计数 >= 10) 
        {
            回血死亡累计数 = 0;
            for (int i = 0; i < 4; i++)
            {
                AddDataTrHpCur(i, (int)(DataTrHpMax [i]/10));
            }
        }
        AddDataGold(cHowmuch);
        ScrUIRightPanle.Instance.SetGold(GetDataGold());
        RefreshDataAll = true;

    }




    public static float[] GetDataTrAttValue()
    {
        return DataTrAttValue;
    }
    public static void AddDataTrAttValue(int cTrID,float cValue)
    {

        DataTrAttValue[cTrID] = DataTrAttValue[cTrID] + cValue;
        RefreshDataAll = true;
    }



    public static int GetDataBo数()
    {
        
        if (ES3.KeyExists("fwq_DataBo数") )
        {
            DataBo数 = ES3.Load<int>("fwq_DataBo数");
        }

        return DataBo数;
    }
    public static string GetDataStringBo数()
    {
        if (ES3.KeyExists("fwq_DataBo数"))
        {
            DataBo数 = ES3.Load<int>("fwq_DataBo数");
        }

        string 返回字符串 = "01";
        if (DataBo数 < 10) 
        {
            返回字符串 = "0" + DataBo数;
        }
        else 
        {
            返回字符串 = DataBo数 + "";
        }

        return 返回字符串;
    }

    public static void AddDataBo数(int cValue)
    {
        DataBo数 = DataBo数 + cValue;
        ES3.Save("fwq_DataBo数", DataBo数);
        RefreshDataAll = true;
    }




    public static void 保存所有用户数据()
    {

        ES3.Save("fwq_DataBo数", DataBo数);
        ES3.Save("fwq_DataGold", DataGold);
        Debug.Log( "保存数据 DataGold = " + DataGold);

        ES3.Save("fwq_DataTrLever", DataTrLever);
        ES3.Save("fwq_DataTrSpotSurplus", DataTrSpotSurplus);
        ES3.Save("fwq_DataTrHpSpot", DataTrHpSpot);
        ES3.Save("fwq_DataTrAttSpot", DataTrAttSpot);
        ES3.Save("fwq_DataTrAttSPSpot", DataTrAttSPSpot);
        ES3.Save("fwq_DataTrAttRGSpot", DataTrAttRGSpot);

        ES3.Save("fwq_DataTrDeathEnemy", DataTrDeathEnemy);
        ES3.Save("fwq_DataTrAttValue", DataTrAttValue);
    }

    public static void 初始化所有数据()
    {


        是否处于初始化过程中 = true;
        ES3.Save("fwq_新手引导阀", 新手引导阀_cs);
        ES3.Save<int>("fwq_DataBo数", DataBo数_cs);
        //初始化的这两个数值，千万要对，会给锁死的
        ES3.Save("fwq_DataGold", DataGold_cs);
        Debug.Log("初始化所有数据 DataGold_cs = " + DataGold_cs);

        ES3.Save("fwq_DataTrLever", DataTrLever_cs);
        ES3.Save("fwq_DataTrSpotSurplus", DataTrSpotSurplus_cs);
        ES3.Save("fwq_DataTrHpSpot", DataTrHpSpot_cs);
        ES3.Save("fwq_DataTrAttSpot", DataTrAttSpot_cs);
        ES3.Save("fwq_DataTrAttSPSpot", DataTrAttSPSpot_cs);
        ES3.Save("fwq_DataTrAttRGSpot", DataTrAttRGSpot_cs);

        ES3.Save("fwq_DataTrDeathEnemy", DataTrDeathEnemy_cs);
        ES3.Save("fwq_DataTrAttValue", DataTrAttValue_cs);
    }



    public static void 读取_检查_所有数据储存服务器() 
    {
        if (!ES3.KeyExists("fwq_新手引导阀"))
        {
            Debug.Log("空 开始存值 fwq_新手引导阀 = "+ 新手引导阀);
            ES3.Save("fwq_新手引导阀", 新手引导阀_cs);
        }
        if (!ES3.KeyExists("fwq_DataBo数"))
        {
            Debug.Log("空 开始存值 fwq_DataBo数 = " + DataBo数);
            ES3.Save("fwq_DataBo数", DataBo数_cs);
        }              
        if (!ES3.KeyExists("fwq_DataGold"))
        {
            Debug.Log("空 开始存值 fwq_DataGold = " + DataGold);
            ES3.Save("fwq_DataGold", DataGold_cs);
        }               
        if (!ES3.KeyExists("fwq_DataTrLever"))
        {
            Debug.Log("空 开始存值 fwq_DataTrLever");
            ES3.Save("fwq_DataTrLever", DataTrLever_cs);
        }
        if (!ES3.KeyExists("fwq_DataTrSpotSurplus"))
        {
            Debug.Log("空 开始存值 fwq_DataTrSpotSurplus");
            ES3.Save("fwq_DataTrSpotSurplus", DataTrSpotSurplus_cs);
        }
        if (!ES3.KeyExists("fwq_DataTrHpSpot"))
        {
            Debug.Log("空 开始存值 fwq_DataTrHpSpot");
            ES3.Save("fwq_DataTrHpSpot", DataTrHpSpot_cs);
        }
        if (!ES3.KeyExists("fwq_DataTrAttSpot"))
        {
            Debug.Log("空 开始存值 fwq_DataTrAttSpot");
            ES3.Save("fwq_DataTrAttSpot", DataTrAttSpot_cs);
        }
        if (!ES3.KeyExists("fwq_DataTrAttSPSpot"))
        {
            Debug.Log("空 开始存值 fwq_DataTrAttSPSpot");
            ES3.Save("fwq_DataTrAttSPSpot", DataTrAttSPSpot_cs);
        }
        if (!ES3.KeyExists("fwq_DataTrAttRGSpot"))
        {
            Debug.Log("空 开始存值 fwq_DataTrAttRGSpot");
            ES3.Save("fwq_DataTrAttRGSpot", DataTrAttRGSpot_cs);
        }

        if (!ES3.KeyExists("fwq_DataTrDeathEnemy"))
        {
            Debug.Log("空 开始存值 fwq_DataTrDeathEnemy");
            ES3.Save("fwq_DataTrDeathEnemy", DataTrDeathEnemy_cs);
        }
        if (!ES3.KeyExists("fwq_DataTrAttValue"))
        {
            Debug.Log("空 开始存值 fwq_DataTrAttValue");
            ES3.Save("fwq_DataTrAttValue", DataTrAttValue_cs);
        }

        新手引导阀 = ES3.Load<int>("fwq_新手引导阀");
        DataBo数 = ES3.Load<int>("fwq_DataBo数");
        DataGold = ES3.Load<int>("fwq_DataGold");
        DataTrLever = ES3.Load<int[]>("fwq_DataTrLever");
        DataTrSpotSurplus = ES3.Load<int[]>("fwq_DataTrSpotSurplus");
        DataTrHpSpot = ES3.Load<int[]>("fwq_DataTrHpSpot");
        DataTrAttSpot = ES3.Load<int[]>("fwq_DataTrAttSpot");
        DataTrAttSPSpot = ES3.Load<int[]>("fwq_DataTrAttSPSpot");
        DataTrAttRGSpot = ES3.Load<int[]>("fwq_DataTrAttRGSpot");

        DataTrDeathEnemy = ES3.Load<int[]>("fwq_DataTrDeathEnemy");
        DataTrAttValue = ES3.Load<float[]>("fwq_DataTrAttValue");
    }


}
