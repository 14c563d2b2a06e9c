/*
 * Renders the /construcciondigital page as a grid of Card2 cards, one per entry in a static
 * project table. Each tuple supplies the avatar letter, title, subtitle and image path, while
 * every card shares the same description constant. The table is static and read-only, so each
 * instance of the page renders the same cards in table order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using MudBlazor;
using rentedor.Components;

namespace rentedor.Pages
{
    [Route("/construcciondigital")]
    public class ConstruccionDigital : ComponentBase
    {
        [Inject] private IJSRuntime JSRuntime { get; set; }

        private const string Descripcion = "Consultoría BIM, modelado, desarrollo de documentacion gráfica 2D y 3D, mediciones, etc.";

        /// <summary>
        /// Named tuple fields let the render loop read proyecto.Avatar, proyecto.Title and the
        /// rest. Entries that repeat a title differ only in their image, so each picture gets its
        /// own card. Image paths start with a slash, so they resolve from the site root.
        /// </summary>
        private static readonly (string Avatar, string Title, string Subtitle, string Image)[] proyectos =
        {
            ("A", "Remodelación Estación Pta Atocha", "NORVINEX", "/images/constru-digital/atocha1.png"),
            ("P", "Nueva Estación Pasante Atocha-Chamartín", "NORVINEX", "/images/constru-digital/pasante1.png"),
            ("P", "Nueva Estación Pasante Atocha-Chamartín", "NORVINEX", "/images/constru-digital/pasante2.png"),
            ("P", "Nueva Estación Pasante Atocha-Chamartín", "NORVINEX", "/images/constru-digital/pasante3.png"),
            ("R", "Estaciones Linea 1 Metro Rihad", "DORDATRA", "/images/constru-digital/rihad0.png"),
            ("R", "Estaciones Linea 1 Metro Rihad", "DORDATRA", "/images/constru-digital/rihad1.png"),
            ("R", "Estaciones Linea 1 Metro Rihad", "DORDATRA", "/images/constru-digital/rihad2.png"),
            ("R", "Estaciones Linea 1 Metro Rihad", "DORDATRA", "/images/constru-digital/rihad3.png"),
            ("R", "Estaciones Linea 1 Metro Rihad", "DORDATRA", "/images/constru-digital/rihad4.png"),
            ("R", "Estaciones Linea 1 Metro Rihad", "DORDATRA", "/images/constru-digital/rihad5.png"),
            ("R", "Estaciones Linea 1 Metro Rihad", "DORDATRA", "/images/constru-digital/rihad6.png"),
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"./css/custom-fonts.css\">\r\n\r\n\r\n");
            builder.OpenComponent<MudGrid>(1);
            builder.AddAttribute(2, "Class", "pa-8");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
            {
                for (int i = 0; i < proyectos.Length; i++)
                {
                    // Whitespace markup goes only between cards. For the 11 entries that gives 10
                    // separators and none before the first card.
                    if (i > 0)
                    {
                        grid.AddMarkupContent(4, "\r\n\r\n    ");
                    }

                    // Copying the entry into a local is required. The lambda below runs later,
                    // when MudItem renders its child content, and the for loop's i is one shared
                    // variable that equals proyectos.Length by then, so indexing with i inside the
                    // lambda would throw.
                    var proyecto = proyectos[i];
                    grid.OpenComponent<MudItem>(5);
                    grid.AddAttribute(6, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<Card2>(7);
                        item.AddAttribute(8, "Avatar", proyecto.Avatar);
                        item.AddAttribute(9, "Title", proyecto.Title);
                        item.AddAttribute(10, "Subtitle", proyecto.Subtitle);
                        item.AddAttribute(11, "Image", proyecto.Image);
                        item.AddAttribute(12, "Description", Descripcion);
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }
}
