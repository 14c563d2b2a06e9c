/*
 * Renders the /autobuses page as a fixed stack: a heading, an instruction line, a grid holding the
 * FormBuses component, and a block of page styles. BuildRenderTree builds all of it in one pass
 * with no branching or loops, so every render emits the same tree in the same order. FormBuses
 * receives no parameters from this page. The styles are plain markup appended last, and as a style
 * element in the document they also reach elements outside this component.
 */
using System;
using System.Collections.Generic;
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
    [Route("/autobuses")]
    public class Autobuses : ComponentBase
    {
        private bool success;
        private string[] errors = Array.Empty<string>();
        private MudTextField<string> pwField1;
        private MudForm form;
        private MudDatePicker _picker;
        private DateTime? date = null;

        // Variables para modificar
        private DateTime weddingDate = new DateTime(2024, 4, 20);
        public bool IsAttendanceConfirmed { get; set; }
        public string SelectedOptionAcompañante { get; set; }

        /// <summary>
        /// Raw CSS emitted as a style element. It is inserted as markup rather than as isolated
        /// component CSS, so selectors such as .foto1 and .text-overlay match any element on the
        /// page with those classes. The ::before rule lays a white layer at 85% opacity over the
        /// .foto1 background image.
        /// </summary>
        private const string Estilos =
            "<style>\r\n" +
            "    .flex-container div {\r\n" +
            "        width: 100vw;\r\n" +
            "        height: 100vh;\r\n" +
            "    }\r\n\r\n" +
            "    .foto1 {\r\n" +
            "        /* background-color: var(--color1); */\r\n" +
            "        background-image: url('images/fotoMaizal2.jpg');\r\n" +
            "        background-size: cover;\r\n" +
            "        background-position: center;\r\n" +
            "        background-repeat: no-repeat;\r\n" +
            "        display: flex;\r\n" +
            "        justify-content: center;\r\n" +
            "        align-items: center;\r\n" +
            "        position: relative;\r\n" +
            "    }\r\n\r\n" +
            "        .foto1::before {\r\n" +
            "            content: \"\";\r\n" +
            "            background-color: rgba(255, 255, 255, 0.85); /* Adjust the opacity as needed */\r\n" +
            "            position: absolute;\r\n" +
            "            top: 0;\r\n" +
            "            right: 0;\r\n" +
            "            bottom: 0;\r\n" +
            "            left: 0;\r\n" +
            "        }\r\n\r\n" +
            "    .text-overlay {\r\n" +
            "        position: absolute;\r\n" +
            "        top: 50%;\r\n" +
            "        left: 50%;\r\n" +
            "        transform: translate(-50%, -50%);\r\n" +
            "        text-align: center;\r\n" +
            "        z-index: 1;\r\n" +
            "        display: flex;\r\n" +
            "        flex-direction: column;\r\n" +
            "        gap: 25px;\r\n" +
            "    }\r\n\r\n\r\n" +
            "    .foto2 {\r\n" +
            "        /* background-color: var(--color1); */\r\n" +
            "        /* background-image: url('images/fotoSantiago2.jpg'); */\r\n" +
            "        background-size: cover;\r\n" +
            "        background-position: center;\r\n" +
            "        background-repeat: no-repeat;\r\n" +
            "        justify-content: center;\r\n" +
            "        align-items: center;\r\n" +
            "    }\r\n\r\n" +
            "</style>";

        /// <summary>
        /// Sequence numbers are fixed literals so the renderer can match each frame to the same
        /// frame on the next render. They keep rising through the whole method, including inside
        /// the child-content lambdas.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A root-relative href, so the font sheet resolves to /css/custom-fonts.css from the
            // site root whatever the base href is.
            builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"/css/custom-fonts.css\">\r\n\r\n\r\n\r\n");

            builder.OpenComponent<MudText>(1);
            builder.AddAttribute(2, "Class", "mt-10 butterfly");
            builder.AddAttribute(3, "Align", Align.Center);
            builder.AddAttribute(4, "Color", Color.Primary);
            builder.AddAttribute(5, "Typo", Typo.h3);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(7, "Autobuses")));
            builder.CloseComponent();
            builder.AddMarkupContent(8, "\r\n\r\n\r\n");

            builder.OpenComponent<MudText>(9);
            builder.AddAttribute(10, "Typo", Typo.h5);
            builder.AddAttribute(11, "Color", Color.Secondary);
            builder.AddAttribute(12, "Align", Align.Center);
            builder.AddAttribute(13, "Class", "pa-6 dayroman");
            // This is added as markup rather than as text, so any HTML in the string would be
            // rendered as tags instead of being escaped. The accented characters display the same
            // either way, while the title above uses AddContent and is encoded.
            builder.AddAttribute(14, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(15, "Indícanos tu nombre y qué autobuses vas a necesitar")));
            builder.CloseComponent();
            builder.AddMarkupContent(16, "\r\n\r\n\r\n");

            // The grid wraps a single item at xs 12 of MudBlazor's 12 columns, so FormBuses spans
            // the full row at every breakpoint. The mt-n4 class pulls the grid up with a negative
            // top margin.
            builder.OpenComponent<MudGrid>(17);
            builder.AddAttribute(18, "Class", "mt-n4");
            builder.AddAttribute(19, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(20);
                grid.AddAttribute(21, "Class", "mt-2");
                grid.AddAttribute(22, "xs", 12);
                grid.AddAttribute(23, "ChildContent", (RenderFragment)(item =>
                {
                    // FormBuses is opened and closed with no attributes, so all of its parameters
                    // keep their own defaults.
                    item.OpenComponent<FormBuses>(24);
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(25, "\r\n\r\n\r\n");

            // Emitted after all visible content. As a style element it still affects the elements
            // rendered above it.
            builder.AddMarkupContent(26, Estilos);
        }

        protected override void OnInitialized()
        {
        }

        private void ConfirmAttendance()
        {
            IsAttendanceConfirmed = true;
        }



        // Menu

        private string valueMenu { get; set; } = "Nada seleccionado";

        private IEnumerable<string> opcionesMenu { get; set; } = new HashSet<string>();

        string[] intolerancias = { "Nada", "Lactosa", "Gluten", "Marisco", "Menú vegetariano", "Menú vegano", "Otros" };


        // Buses

        private string valueBus { get; set; } = "Nada seleccionado";

        private IEnumerable<string> opcionesBus { get; set; } = new HashSet<string>();

        string[] buses = { "Ninguno", "14:30 Campanario (Ceremonia) - Quinto Cecilio (Banquete)", "01:00 Quinto Cecilio (Banquete) - Medellín", "01:00 Quinto Cecilio (Banquete) - Campanario" };

    }
}
