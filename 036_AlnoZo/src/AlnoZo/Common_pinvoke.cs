using DRABETRO;
using System.Windows.Forms;
using grendgine_collada;

namespace AlnoZo
{
}
