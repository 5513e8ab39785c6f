// Stand-in for Eyeshot's EntityList (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot
{
    public class EntityList : EyeshotCollection<Entity>
    {
    }
}
