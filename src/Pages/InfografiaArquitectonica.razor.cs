/*
 * Renders a page with a stylesheet link followed by a MudGrid holding one MudItem per entry of the
 * static Tarjetas table, each wrapping a Card2 built from that entry's five fields. The whole tree
 * is written by hand in BuildRenderTree, with the grid and item contents supplied as nested
 * RenderFragment delegates. Changing what the page shows means editing only the table.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using MudBlazor;
using rentedor.Components;
namespace rentedor.Pages;

[Route("/infografiaarquitectonica")]
public class InfografiaArquitectonica : ComponentBase
{
    /// <summary>
    /// Shared by every entry below, so all cards on this page carry the same description text.
    /// </summary>
    private const string Descripcion = "Elaboración de infografías, modelado iluminación y texturizado realista";

    /// <summary>
    /// Each tuple becomes one card, in array order; the element names match the Card2 parameter
    /// names passed as strings in BuildRenderTree.
    /// </summary>
    private static readonly (string Avatar, string Title, string Subtitle, string Image, string Description)[] Tarjetas =
    {
        ("A", "Remodelación Estación Pta Atocha", "NORVINEX", "/images/info-arq/atocha1.png", Descripcion),
        ("A", "Atocha - Nuevo Acceso Emperador Carlos V", "NORVINEX", "/images/info-arq/atocha3.png", Descripcion),
        ("A", "Atocha - Nuevo Acceso Emperador Carlos V", "NORVINEX", "/images/info-arq/atocha4.png", Descripcion),
        ("I", "Nueva Estación AVE de Irún", "NORVINEX", "/images/info-arq/irun1.png", Descripcion),
        ("I", "Nueva Estación AVE de Irún", "NORVINEX", "/images/info-arq/irun2.png", Descripcion),
        ("I", "Nueva Estación AVE de Santander", "NORVINEX", "/images/info-arq/santander3.jpg", Descripcion),
        ("O", "Diseño de interiores - Promoción Brivonor", "EVNELIO", "/images/info-arq/brivonor1.png", Descripcion),
        ("O", "Diseño de interiores - Promoción Brivonor", "EVNELIO", "/images/info-arq/brivonor2.png", Descripcion),
        ("O", "Diseño de interiores - Promoción Brivonor", "EVNELIO", "/images/info-arq/brivonor3.png", Descripcion),
        ("U", "Torre de viviendas Unico en Medellín", "EVNELIO", "/images/info-arq/torreunico1.jpg", Descripcion),
        ("U", "Torre de viviendas Unico en Medellín", "EVNELIO", "/images/info-arq/torreunico2.jpg", Descripcion),
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Raw markup emitted before the grid, so the stylesheet link sits ahead of every card.
        builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"./css/custom-fonts.css\">\r\n\r\n\r\n");
        builder.OpenComponent<MudGrid>(1);
        builder.AddAttribute(2, "Class", "pa-8");
        // This delegate runs when MudGrid renders its child content, not while this method
        // executes.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
        {
            // Sequence numbers 4 to 12 repeat on every pass; Blazor diffs by them, so fixed
            // constants let items line up by position across renders.
            for (var i = 0; i < Tarjetas.Length; i++)
            {
                // Whitespace only goes between cards: the eleven entries give ten separators.
                if (i > 0)
                {
                    grid.AddMarkupContent(4, "\r\n\r\n    ");
                }

                // Copied into a local so the item lambda captures this entry; capturing the shared
                // loop variable i would read Tarjetas.Length once the loop ends, which is out of
                // range.
                var tarjeta = Tarjetas[i];
                grid.OpenComponent<MudItem>(5);
                grid.AddAttribute(6, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<Card2>(7);
                    item.AddAttribute(8, "Avatar", tarjeta.Avatar);
                    item.AddAttribute(9, "Title", tarjeta.Title);
                    item.AddAttribute(10, "Subtitle", tarjeta.Subtitle);
                    item.AddAttribute(11, "Image", tarjeta.Image);
                    item.AddAttribute(12, "Description", tarjeta.Description);
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
}
