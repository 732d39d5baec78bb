using System.Collections.Generic;
using UnityEngine;

//バトル用の女の子の立ち位置データ
public class BattleGirlPositionSetting
{
    //人数とスロットから、アクティブのハコの位置ベクトルを求める
    public static Dictionary<int, Dictionary<int, Vector3>> battlePosition
        = new Dictionary<int, Dictionary<int, Vector3>>()
        {
            {
                1,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-150,0,-400) },
                }
            },
            {
                2,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-220,50,-300) },
                    {2, new Vector3(-220,-50,-500) },
                }
            },
            {
                3,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-150,0,-400) },
                    {2, new Vector3(-220,50,-300) },
                    {3, new Vector3(-220,-50,-500) },
                }
            },
            {
                4,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-220,150,-100) },
                    {2, new Vector3(-220,50,-300) },
                    {3, new Vector3(-220,-50,-500) },
                    {4, new Vector3(-220,-150,-700) },
                }
            },
            {
                5,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-150,100,-200) },
                    {2, new Vector3(-150,0,-400) },
                    {3, new Vector3(-150,-100,-600) },
                    {4, new Vector3(-220,50,-300) },
                    {5, new Vector3(-220,-50,-500) },
                }
            },
            {
                6,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-220,150,-100) },
                    {2, new Vector3(-220,50,-300) },
                    {3, new Vector3(-220,-50,-500) },
                    {4, new Vector3(-220,-150,-700) },
                    {5, new Vector3(-360,50,-350) },
                    {6, new Vector3(-360,-50,-550) },
                }
            },
            {
                7,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-220,50,-300) },
                    {2, new Vector3(-220,-50,-500) },
                    {3, new Vector3(-290,100,-250) },
                    {4, new Vector3(-290,0,-450) },
                    {5, new Vector3(-290,-100,-650) },
                    {6, new Vector3(-360,50,-350) },
                    {7, new Vector3(-360,-50,-550) },
                }
            },
            {
                8,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-220,150,-100) },
                    {2, new Vector3(-220,50,-300) },
                    {3, new Vector3(-220,-50,-500) },
                    {4, new Vector3(-220,-150,-700) },
                    {5, new Vector3(-360,150,-150) },
                    {6, new Vector3(-360,50,-350) },
                    {7, new Vector3(-360,-50,-550) },
                    {8, new Vector3(-360,-150,-750) },
                }
            },
            {
                9,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-220,50,-300) },
                    {2, new Vector3(-220,-50,-500) },
                    {3, new Vector3(-290,100,-250) },
                    {4, new Vector3(-290,0,-450) },
                    {5, new Vector3(-290,-100,-650) },
                    {6, new Vector3(-360,150,-150) },
                    {7, new Vector3(-360,50,-350) },
                    {8, new Vector3(-360,-50,-550) },
                    {9, new Vector3(-360,-150,-750) },
                }
            },
            {
                10,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-150,0,-400) },
                    {2, new Vector3(-220,50,-300) },
                    {3, new Vector3(-220,-50,-500) },
                    {4, new Vector3(-290,100,-250) },
                    {5, new Vector3(-290,0,-450) },
                    {6, new Vector3(-290,-100,-650) },
                    {7, new Vector3(-360,150,-150) },
                    {8, new Vector3(-360,50,-350) },
                    {9, new Vector3(-360,-50,-550) },
                    {10, new Vector3(-360,-150,-750) },
                }
            },
            {
                11,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-220,150,-100) },
                    {2, new Vector3(-220,50,-300) },
                    {3, new Vector3(-220,-50,-500) },
                    {4, new Vector3(-220,-150,-700) },
                    {5, new Vector3(-290,100,-250) },
                    {6, new Vector3(-290,0,-450) },
                    {7, new Vector3(-290,-100,-650) },
                    {8, new Vector3(-360,150,-150) },
                    {9, new Vector3(-360,50,-350) },
                    {10, new Vector3(-360,-50,-550) },
                    {11, new Vector3(-360,-150,-750) },
                }
            },
            {
                12,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-150,0,-400) },
                    {2, new Vector3(-220,150,-100) },
                    {3, new Vector3(-220,50,-300) },
                    {4, new Vector3(-220,-50,-500) },
                    {5, new Vector3(-220,-150,-700) },
                    {6, new Vector3(-290,100,-250) },
                    {7, new Vector3(-290,0,-450) },
                    {8, new Vector3(-290,-100,-650) },
                    {9, new Vector3(-360,150,-150) },
                    {10, new Vector3(-360,50,-350) },
                    {11, new Vector3(-360,-50,-550) },
                    {12, new Vector3(-360,-150,-750) },
                }
            },
            {
                13,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-220,150,-100) },
                    {2, new Vector3(-220,50,-300) },
                    {3, new Vector3(-220,-50,-500) },
                    {4, new Vector3(-220,-150,-700) },
                    {5, new Vector3(-290,100,-250) },
                    {6, new Vector3(-290,0,-450) },
                    {7, new Vector3(-290,-100,-650) },
                    {8, new Vector3(-360,150,-150) },
                    {9, new Vector3(-360,50,-350) },
                    {10, new Vector3(-360,-50,-550) },
                    {11, new Vector3(-360,-150,-750) },
                    {12, new Vector3(-430,100,-200) },
                    {13, new Vector3(-430,-100,-600) },
                }
            },
            {
                14,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-150,0,-400) },
                    {2, new Vector3(-220,150,-100) },
                    {3, new Vector3(-220,50,-300) },
                    {4, new Vector3(-220,-50,-500) },
                    {5, new Vector3(-220,-150,-700) },
                    {6, new Vector3(-290,100,-250) },
                    {7, new Vector3(-290,0,-450) },
                    {8, new Vector3(-290,-100,-650) },
                    {9, new Vector3(-360,150,-150) },
                    {10, new Vector3(-360,50,-350) },
                    {11, new Vector3(-360,-50,-550) },
                    {12, new Vector3(-360,-150,-750) },
                    {13, new Vector3(-430,100,-200) },
                    {14, new Vector3(-430,-100,-600) },
                }
            },
            {
                15,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-150,100,-200) },
                    {2, new Vector3(-150,-100,-600) },
                    {3, new Vector3(-220,150,-100) },
                    {4, new Vector3(-220,50,-300) },
                    {5, new Vector3(-220,-50,-500) },
                    {6, new Vector3(-220,-150,-700) },
                    {7, new Vector3(-290,100,-250) },
                    {8, new Vector3(-290,0,-450) },
                    {9, new Vector3(-290,-100,-650) },
                    {10, new Vector3(-360,150,-150) },
                    {11, new Vector3(-360,50,-350) },
                    {12, new Vector3(-360,-50,-550) },
                    {13, new Vector3(-360,-150,-750) },
                    {14, new Vector3(-430,100,-200) },
                    {15, new Vector3(-430,-100,-600) },
                }
            },
            {
                16,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-150,100,-200) },
                    {2, new Vector3(-150,0,-400) },
                    {3, new Vector3(-150,-100,-600) },
                    {4, new Vector3(-220,150,-100) },
                    {5, new Vector3(-220,50,-300) },
                    {6, new Vector3(-220,-50,-500) },
                    {7, new Vector3(-220,-150,-700) },
                    {8, new Vector3(-290,100,-250) },
                    {9, new Vector3(-290,0,-450) },
                    {10, new Vector3(-290,-100,-650) },
                    {11, new Vector3(-360,150,-150) },
                    {12, new Vector3(-360,50,-350) },
                    {13, new Vector3(-360,-50,-550) },
                    {14, new Vector3(-360,-150,-750) },
                    {15, new Vector3(-430,100,-200) },
                    {16, new Vector3(-430,-100,-600) },
                }
            },
            {
                17,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,50,-350) },
                    {2, new Vector3(-150,100,-200) },
                    {3, new Vector3(-150,0,-400) },
                    {4, new Vector3(-150,-100,-600) },
                    {5, new Vector3(-220,150,-100) },
                    {6, new Vector3(-220,50,-300) },
                    {7, new Vector3(-220,-50,-500) },
                    {8, new Vector3(-220,-150,-700) },
                    {9, new Vector3(-290,100,-250) },
                    {10, new Vector3(-290,0,-450) },
                    {11, new Vector3(-290,-100,-650) },
                    {12, new Vector3(-360,150,-150) },
                    {13, new Vector3(-360,50,-350) },
                    {14, new Vector3(-360,-50,-550) },
                    {15, new Vector3(-360,-150,-750) },
                    {16, new Vector3(-430,100,-200) },
                    {17, new Vector3(-430,-100,-600) },
                }
            },
            {
                18,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,50,-350) },
                    {2, new Vector3(-80,-50,-550) },
                    {3, new Vector3(-150,100,-200) },
                    {4, new Vector3(-150,0,-400) },
                    {5, new Vector3(-150,-100,-600) },
                    {6, new Vector3(-220,150,-100) },
                    {7, new Vector3(-220,50,-300) },
                    {8, new Vector3(-220,-50,-500) },
                    {9, new Vector3(-220,-150,-700) },
                    {10, new Vector3(-290,100,-250) },
                    {11, new Vector3(-290,0,-450) },
                    {12, new Vector3(-290,-100,-650) },
                    {13, new Vector3(-360,150,-150) },
                    {14, new Vector3(-360,50,-350) },
                    {15, new Vector3(-360,-50,-550) },
                    {16, new Vector3(-360,-150,-750) },
                    {17, new Vector3(-430,100,-200) },
                    {18, new Vector3(-430,-100,-600) },
                }
            },
            {
                19,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,150,-150) },
                    {2, new Vector3(-80,50,-350) },
                    {3, new Vector3(-80,-50,-550) },
                    {4, new Vector3(-150,100,-200) },
                    {5, new Vector3(-150,0,-400) },
                    {6, new Vector3(-150,-100,-600) },
                    {7, new Vector3(-220,150,-100) },
                    {8, new Vector3(-220,50,-300) },
                    {9, new Vector3(-220,-50,-500) },
                    {10, new Vector3(-220,-150,-700) },
                    {11, new Vector3(-290,100,-250) },
                    {12, new Vector3(-290,0,-450) },
                    {13, new Vector3(-290,-100,-650) },
                    {14, new Vector3(-360,150,-150) },
                    {15, new Vector3(-360,50,-350) },
                    {16, new Vector3(-360,-50,-550) },
                    {17, new Vector3(-360,-150,-750) },
                    {18, new Vector3(-430,100,-200) },
                    {19, new Vector3(-430,-100,-600) },
                }
            },
            {
                20,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,150,-150) },
                    {2, new Vector3(-80,50,-350) },
                    {3, new Vector3(-80,-50,-550) },
                    {4, new Vector3(-80,-150,-750) },
                    {5, new Vector3(-150,100,-200) },
                    {6, new Vector3(-150,0,-400) },
                    {7, new Vector3(-150,-100,-600) },
                    {8, new Vector3(-220,150,-100) },
                    {9, new Vector3(-220,50,-300) },
                    {10, new Vector3(-220,-50,-500) },
                    {11, new Vector3(-220,-150,-700) },
                    {12, new Vector3(-290,100,-250) },
                    {13, new Vector3(-290,0,-450) },
                    {14, new Vector3(-290,-100,-650) },
                    {15, new Vector3(-360,150,-150) },
                    {16, new Vector3(-360,50,-350) },
                    {17, new Vector3(-360,-50,-550) },
                    {18, new Vector3(-360,-150,-750) },
                    {19, new Vector3(-430,100,-200) },
                    {20, new Vector3(-430,-100,-600) },
                }
            },
            {
                21,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,150,-150) },
                    {2, new Vector3(-80,50,-350) },
                    {3, new Vector3(-80,-50,-550) },
                    {4, new Vector3(-80,-150,-750) },
                    {5, new Vector3(-150,100,-200) },
                    {6, new Vector3(-150,0,-400) },
                    {7, new Vector3(-150,-100,-600) },
                    {8, new Vector3(-220,150,-100) },
                    {9, new Vector3(-220,50,-300) },
                    {10, new Vector3(-220,-50,-500) },
                    {11, new Vector3(-220,-150,-700) },
                    {12, new Vector3(-290,100,-250) },
                    {13, new Vector3(-290,0,-450) },
                    {14, new Vector3(-290,-100,-650) },
                    {15, new Vector3(-360,150,-150) },
                    {16, new Vector3(-360,50,-350) },
                    {17, new Vector3(-360,-50,-550) },
                    {18, new Vector3(-360,-150,-750) },
                    {19, new Vector3(-430,100,-200) },
                    {20, new Vector3(-430,0,-400) },
                    {21, new Vector3(-430,-100,-600) },
                }
            },
            {
                22,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,150,-150) },
                    {2, new Vector3(-80,50,-350) },
                    {3, new Vector3(-80,-50,-550) },
                    {4, new Vector3(-80,-150,-750) },
                    {5, new Vector3(-150,100,-200) },
                    {6, new Vector3(-150,0,-400) },
                    {7, new Vector3(-150,-100,-600) },
                    {8, new Vector3(-220,150,-100) },
                    {9, new Vector3(-220,50,-300) },
                    {10, new Vector3(-220,-50,-500) },
                    {11, new Vector3(-220,-150,-700) },
                    {12, new Vector3(-290,100,-250) },
                    {13, new Vector3(-290,0,-450) },
                    {14, new Vector3(-290,-100,-650) },
                    {15, new Vector3(-360,150,-150) },
                    {16, new Vector3(-360,50,-350) },
                    {17, new Vector3(-360,-50,-550) },
                    {18, new Vector3(-360,-150,-750) },
                    {19, new Vector3(-430,100,-200) },
                    {20, new Vector3(-430,0,-400) },
                    {21, new Vector3(-430,-100,-600) },
                    {22, new Vector3(-500,50,-300) },
                }
            },
            {
                23,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,150,-150) },
                    {2, new Vector3(-80,50,-350) },
                    {3, new Vector3(-80,-50,-550) },
                    {4, new Vector3(-80,-150,-750) },
                    {5, new Vector3(-150,100,-200) },
                    {6, new Vector3(-150,0,-400) },
                    {7, new Vector3(-150,-100,-600) },
                    {8, new Vector3(-220,150,-100) },
                    {9, new Vector3(-220,50,-300) },
                    {10, new Vector3(-220,-50,-500) },
                    {11, new Vector3(-220,-150,-700) },
                    {12, new Vector3(-290,100,-250) },
                    {13, new Vector3(-290,0,-450) },
                    {14, new Vector3(-290,-100,-650) },
                    {15, new Vector3(-360,150,-150) },
                    {16, new Vector3(-360,50,-350) },
                    {17, new Vector3(-360,-50,-550) },
                    {18, new Vector3(-360,-150,-750) },
                    {19, new Vector3(-430,100,-200) },
                    {20, new Vector3(-430,0,-400) },
                    {21, new Vector3(-430,-100,-600) },
                    {22, new Vector3(-500,50,-300) },
                    {23, new Vector3(-500,-50,-500) },
                }
            },
            {
                24,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,150,-150) },
                    {2, new Vector3(-80,50,-350) },
                    {3, new Vector3(-80,-50,-550) },
                    {4, new Vector3(-80,-150,-750) },
                    {5, new Vector3(-150,100,-200) },
                    {6, new Vector3(-150,0,-400) },
                    {7, new Vector3(-150,-100,-600) },
                    {8, new Vector3(-220,150,-100) },
                    {9, new Vector3(-220,50,-300) },
                    {10, new Vector3(-220,-50,-500) },
                    {11, new Vector3(-220,-150,-700) },
                    {12, new Vector3(-290,100,-250) },
                    {13, new Vector3(-290,0,-450) },
                    {14, new Vector3(-290,-100,-650) },
                    {15, new Vector3(-360,150,-150) },
                    {16, new Vector3(-360,50,-350) },
                    {17, new Vector3(-360,-50,-550) },
                    {18, new Vector3(-360,-150,-750) },
                    {19, new Vector3(-430,100,-200) },
                    {20, new Vector3(-430,0,-400) },
                    {21, new Vector3(-430,-100,-600) },
                    {22, new Vector3(-500,150,-100) },
                    {23, new Vector3(-500,50,-300) },
                    {24, new Vector3(-500,-50,-500) },
                }
            },
            {
                25,
                new Dictionary<int, Vector3>()
                {
                    {1, new Vector3(-80,150,-150) },
                    {2, new Vector3(-80,50,-350) },
                    {3, new Vector3(-80,-50,-550) },
                    {4, new Vector3(-80,-150,-750) },
                    {5, new Vector3(-150,100,-200) },
                    {6, new Vector3(-150,0,-400) },
                    {7, new Vector3(-150,-100,-600) },
                    {8, new Vector3(-220,150,-100) },
                    {9, new Vector3(-220,50,-300) },
                    {10, new Vector3(-220,-50,-500) },
                    {11, new Vector3(-220,-150,-700) },
                    {12, new Vector3(-290,100,-250) },
                    {13, new Vector3(-290,0,-450) },
                    {14, new Vector3(-290,-100,-650) },
                    {15, new Vector3(-360,150,-150) },
                    {16, new Vector3(-360,50,-350) },
                    {17, new Vector3(-360,-50,-550) },
                    {18, new Vector3(-360,-150,-750) },
                    {19, new Vector3(-430,100,-200) },
                    {20, new Vector3(-430,0,-400) },
                    {21, new Vector3(-430,-100,-600) },
                    {22, new Vector3(-500,150,-100) },
                    {23, new Vector3(-500,50,-300) },
                    {24, new Vector3(-500,-50,-500) },
                    {25, new Vector3(-500,-150,-700) },
                }
            },
        };
}
