/*
 * Names the wall partition options; the last five names are aliases that reuse the values of
 * horizontal (0), vertical (1) and angle (2) rather than adding new codes.
 */
using VelveRix.IHrbWall;
using MCppLink;
using System;

namespace VelveRix.IHrbWall
{
    [Serializable]
    public enum eIPartition
    {
        horizontal,  //Horizontale Teilung
        vertical,    //Vertikale Teilung
        angle,       //Schrägteilung
        nothing,     //Keine Teilung
        EQUAL,
        eNo,
        WALLTYPE_STUD,
        cIPStud,
        cIPTimberMemberExp,
        eHorizontal = horizontal,
        eVertical = vertical,
        eAngle = angle,
        IP_VERTICAL = vertical,
        IP_HORIZONTAL = horizontal
    };
}
