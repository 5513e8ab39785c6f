using System.Windows.Forms;
using grendgine_collada;
using DRABETRO;

namespace AlnoZo
{
}
