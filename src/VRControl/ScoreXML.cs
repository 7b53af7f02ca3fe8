/*
 * Holds five score thresholds as public doubles, four absolute and one relative, marked
 * Serializable.
 */
using System;

namespace VelvoNix.VRControl
{
    [Serializable]
    public class ScoreXML
    {
        public double score_abs_threshold_ring;
        public double score_abs_threshold_type;
        public double score_abs_threshold_name;
        public double score_abs_threshold_idle;
        public double score_rel_threshold_idle;
     
    }
}
