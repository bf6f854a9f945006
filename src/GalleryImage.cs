using System.Collections.Generic;
using Android.App;

namespace Wallpaper
{
    /// <summary>
    /// The wallpapers of each category, in pager order, the category's own album drawable first.
    /// Position 1 of the grid is the other-apps list, so it has none.
    /// </summary>
    public class GalleryImage
    {
        List<Imagen> categorias = new List<Imagen>
        {
            new Imagen(0, "pic1", "lastrunsaitama", "saitamardsite", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
            new Imagen(2, "aknoprogen", "aknogenger", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
            new Imagen(3, "blastandgenos", "orochiblust", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
            new Imagen(4, "garou", "prisonerofhell", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
            new Imagen(5, "lastrunsaitama", "pic1", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
            new Imagen(6, "orochiblust", "blastandgenos", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
            new Imagen(7, "prisonerofhell", "garou", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
            new Imagen(8, "saitamardsite", "pic1", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null),
        };

        /// <summary>
        /// The drawable ids of the category that the string names (the grid position, as Fragment1
        /// sends it); an empty list for a number that no category has.
        /// </summary>
        public List<int> Categoria(string categoria)
        {
            int id = int.Parse(categoria);
            var imagenes = new List<int>();
            foreach (var imagen in categorias)
            {
                if (imagen._id != id)
                    continue;
                var nombres = new[] { imagen._c1, imagen._c2, imagen._c3, imagen._c4, imagen._c5, imagen._c6, imagen._c7, imagen._c8, imagen._c9, imagen._c10, imagen._c11, imagen._c12,
                    imagen._c13, imagen._c14, imagen._c15, imagen._c16, imagen._c17, imagen._c18, imagen._c19, imagen._c20, imagen._c21, imagen._c22, imagen._c23, imagen._c24 };
                foreach (var nombre in nombres)
                {
                    if (nombre != null)
                        imagenes.Add(Application.Context.Resources.GetIdentifier(nombre, "drawable", Application.Context.PackageName));
                }
            }
            return imagenes;
        }
    }
}
