/*
 * Renders a MudGrid of Card2 items, one for each entry in the static Tarjetas table, preceded by a
 * stylesheet link. BuildRenderTree walks the table once and nests each card in a MudItem through
 * RenderFragment delegates, which run later when the grid and items render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using rentedor.Components;
namespace rentedor.Pages;

[Route("/infografiaobracivil")]
public class InfografiaObraCivil : ComponentBase
{
    /// <summary>
    /// Used by the first four entries, while the remaining four use DescripcionImplantacion.
    /// </summary>
    private const string DescripcionSoterramiento = "Desarrollo de infografías de soterramiento, paisajismo y nuevos viales";
    private const string DescripcionImplantacion = "Elaboración de infografías de implantación urbanística";

    /// <summary>
    /// Array order is display order; each tuple field is passed to the Card2 parameter of the same
    /// name.
    /// </summary>
    private static readonly (string Avatar, string Title, string Subtitle, string Image, string Description)[] Tarjetas =
    {
        ("L", "Estudio soterramiento Lorca", "RALRERO", "/images/info-civil/lorca1.jpg", DescripcionSoterramiento),
        ("L", "Estudio soterramiento Lorca", "RALRERO", "/images/info-civil/lorca2.jpg", DescripcionSoterramiento),
        ("L", "Estudio soterramiento Lorca", "RALRERO", "/images/info-civil/lorca3.jpg", DescripcionSoterramiento),
        ("L", "Estudio soterramiento Lorca", "RALRERO", "/images/info-civil/lorca4.jpg", DescripcionSoterramiento),
        ("S", "Nueva estación de Santander", "NORVINEX", "/images/info-civil/santander1.jpg", DescripcionImplantacion),
        ("S", "Nueva estación de Santander", "NORVINEX", "/images/info-civil/santander2.jpg", DescripcionImplantacion),
        ("B", "Nuevo Apeadero de Bellisens, Reus", "RALRERO", "/images/info-civil/bellisens1.jpg", DescripcionImplantacion),
        ("B", "Nuevo Apeadero de Bellisens, Reus", "RALRERO", "/images/info-civil/bellisens2.jpg", DescripcionImplantacion),
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"./css/custom-fonts.css\">\r\n\r\n\r\n");
        builder.OpenComponent<MudGrid>(1);
        builder.AddAttribute(2, "Class", "pa-8");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
        {
            // Each pass reuses sequence numbers 4 to 12, and Blazor matches repeated items by
            // position.
            for (var i = 0; i < Tarjetas.Length; i++)
            {
                // With eight entries, seven whitespace separators are added, none before the first
                // card.
                if (i > 0)
                {
                    grid.AddMarkupContent(4, "\r\n\r\n    ");
                }

                // The local keeps this iteration's entry for the delayed item delegate; indexing
                // with i inside it would read past the end.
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
