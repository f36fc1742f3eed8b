/*
 * Integer counters for one leaderboard entry, which ZalvolioScore combines into a single weighted
 * score.
 */
using UnityEngine;

public class LeaderBoardModel {

    public int mult {
        get;
        set;
    }
    public int g0_q {
        get;
        set;
    }
    public int g1_g {
        get;
        set;
    }
    public int g1_c {
        get;
        set;
    }
    public int g1_t {
        get;
        set;
    }
    public int g2_r {
        get;
        set;
    }
    public int g2_m {
        get;
        set;
    }
    public int g2_e {
        get;
        set;
    }
    public int g3_k {
        get;
        set;
    }
    public int time {
        get;
        set;
    }
    public int ZalvolioScore
    {
        get
        {
            // Each counter is multiplied by its weight and the products are summed; g2_e and time
            // are added unweighted. For example, g0_q 2, mult 1 and time 40 give 60 + 200 + 40 =
            // 300.
            return g0_q * 30 + g1_g * 15 + g1_t * 10 + g1_c * 50 + g2_r * 100 + g2_m * 25 + g2_e + g3_k * 10 + time + mult * 200;
        }
    }
    public LeaderBoardModel()
    {

    }
}
