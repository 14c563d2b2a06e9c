/*
 * Renders an event-attendance form in MudBlazor and sends the answers as a JSON object of field
 * names to a configured URL. BuildRenderTree wraps BuildForm, which nests BuildFields, so the
 * three methods run as one pass that writes a single render tree. Each input's ValueChanged
 * callback writes into the shared model, and MudForm reports its validity back into success. That
 * flag decides whether ENVIAR can be clicked. Clicking it runs Submit, then WriteToExcel, then
 * HTTPrequest.SendRequest. A true result sets isSuccessfulWriteToExcel, and the next render swaps
 * the send button for a thank-you button.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using rentedor.Helpers;
using rentedor.Models;

namespace rentedor.Components
{
    public class FormAsistencia : ComponentBase
    {
        /// <summary>
        /// SVG path markup that the text fields and the select show as their adornment icons.
        /// </summary>
        private const string PersonIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M12 12c2.21 0 4-1.79 4-4s-1.79-4-4-4-4 1.79-4 4 1.79 4 4 4zm0 2c-2.67 0-8 1.34-8 4v2h16v-2c0-2.66-5.33-4-8-4z\"/>";
        private const string EmailIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M20 4H4c-1.1 0-1.99.9-1.99 2L2 18c0 1.1.9 2 2 2h16c1.1 0 2-.9 2-2V6c0-1.1-.9-2-2-2zm0 4l-8 5-8-5V6l8 5 8-5v2z\"/>";
        private const string MenuIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M18.06 22.99h1.66c.84 0 1.53-.64 1.63-1.46L23 5.05h-5V1h-1.97v4.05h-4.97l.3 2.34c1.71.47 3.31 1.32 4.27 2.26 1.44 1.42 2.43 2.89 2.43 5.29v8.05zM1 21.99V21h15.03v.99c0 .55-.45 1-1.01 1H2.01c-.56 0-1.01-.45-1.01-1zm15.03-7c0-8-15.03-8-15.03 0h15.03zM1.02 17h15v2h-15z\"/>";

        /// <summary>
        /// The container fills these injected services before the first render, so the render and
        /// event methods can use them.
        /// </summary>
        [Inject]
        private ISnackbar Snackbar { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }
        [Inject]
        private IConfiguration Configuration { get; set; }
        /// <summary>
        /// Two-way bound to MudForm's IsValid. It starts false, so ENVIAR is disabled until the
        /// form reports that every rule passes.
        /// </summary>
        private bool success;
        private string[] errors = Array.Empty<string>();
        /// <summary>
        /// The single object that the field callbacks write into and that WriteToExcel reads. It is
        /// not reset after a submit.
        /// </summary>
        private AttendeeModel model = new();
        private MudTextField<string> pwField1;
        private MudForm form;

        [Parameter]
        public string Id { get; set; }

        [Parameter]
        public bool IsStartScrollWanted { get; set; }

        private string valueMenu { get; set; } = "Nada seleccionado";
        /// <summary>
        /// Holds the select's chosen items. It starts as an empty set, so on first render nothing
        /// is chosen and the required rule fails.
        /// </summary>
        private IEnumerable<string> opcionesMenu { get; set; } = new HashSet<string>();
        private string[] intolerancias = new string[] { "Nada", "Lactosa", "Gluten", "Marisco", "Menú vegetariano", "Menú vegano", "Otros" };


        private string valueBus { get; set; } = "Nada seleccionado";
        private IEnumerable<string> opcionesBus { get; set; } = new HashSet<string>();
        /// <summary>
        /// Chosen in Submit and read in BuildFields to pick which button branch renders. It is
        /// never set back to false.
        /// </summary>
        private bool isSuccessfulWriteToExcel = false;


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per source position rather than counted at run time, so
            // Blazor's diff can match nodes between renders.
            builder.OpenComponent<MudPaper>(0);
            builder.AddAttribute(1, "id", Id);
            builder.AddAttribute(2, "Class", "mt-2 mx-7 mb-7 pa-4");
            builder.AddAttribute(3, "Elevation", 10);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)BuildForm);
            builder.CloseComponent();
        }

        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudForm>(5);
            builder.AddAttribute(6, "Model", model);
            builder.AddAttribute(7, "IsValid", success);
            // EventCallback.Factory.Create with this as receiver re-renders the component after
            // the lambda runs. The updated success value therefore reaches the button's Disabled
            // attribute.
            builder.AddAttribute(8, "IsValidChanged", EventCallback.Factory.Create<bool>(this, value => success = value));
            builder.AddAttribute(9, "Errors", errors);
            builder.AddAttribute(10, "ErrorsChanged", EventCallback.Factory.Create<string[]>(this, value => errors = value));
            builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildFields);
            // Keeps the live MudForm instance in form once it renders. The capture is added after
            // all attributes, as the builder requires.
            builder.AddComponentReferenceCapture(76, value => form = (MudForm)value);
            builder.CloseComponent();
        }

        private void BuildFields(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudTextField<string>>(12);
            builder.AddAttribute(13, "Label", "Nombre");
            builder.AddAttribute(14, "Required", true);
            builder.AddAttribute(15, "RequiredError", "Por favor rellena el nombre");
            builder.AddAttribute(16, "Adornment", Adornment.End);
            builder.AddAttribute(17, "AdornmentIcon", PersonIcon);
            builder.AddAttribute(18, "AdornmentColor", Color.Primary);
            builder.AddAttribute(19, "Value", model.Name);
            builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.Name = value));
            builder.CloseComponent();
            builder.AddMarkupContent(21, "\r\n        ");

            builder.OpenComponent<MudTextField<string>>(22);
            builder.AddAttribute(23, "Label", "Apellido");
            builder.AddAttribute(24, "Required", true);
            builder.AddAttribute(25, "RequiredError", "Por favor rellena el apellido");
            builder.AddAttribute(26, "Adornment", Adornment.End);
            builder.AddAttribute(27, "AdornmentIcon", PersonIcon);
            builder.AddAttribute(28, "AdornmentColor", Color.Primary);
            builder.AddAttribute(29, "Value", model.LastName);
            builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.LastName = value));
            builder.CloseComponent();
            builder.AddMarkupContent(31, "\r\n        ");

            builder.OpenComponent<MudTextField<string>>(32);
            builder.AddAttribute(33, "Label", "Email");
            builder.AddAttribute(34, "Required", true);
            builder.AddAttribute(35, "RequiredError", "Por favor rellena el email");
            builder.AddAttribute(36, "Adornment", Adornment.End);
            builder.AddAttribute(37, "AdornmentIcon", EmailIcon);
            builder.AddAttribute(38, "AdornmentColor", Color.Primary);
            // An invalid address such as "abc" fails this attribute, and MudForm then counts the
            // whole form as invalid.
            builder.AddAttribute(39, "Validation", new EmailAddressAttribute() { ErrorMessage = "La dirección de email es inválida" });
            builder.AddAttribute(40, "Value", model.Email);
            builder.AddAttribute(41, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.Email = value));
            builder.CloseComponent();
            builder.AddMarkupContent(42, "\r\n\r\n\r\n        ");

            builder.OpenComponent<MudSelect<string>>(43);
            builder.AddAttribute(44, "Required", true);
            builder.AddAttribute(45, "RequiredError", "Por favor selecciona una opción");
            builder.AddAttribute(46, "Class", "mt-2");
            builder.AddAttribute(47, "Label", "Intolerancias - Menú especial");
            // In multi-selection mode MudSelect reports the chosen items twice: as a set through
            // SelectedValues and as display text through Value. Only the text in model.SpecialMenu
            // is sent.
            builder.AddAttribute(48, "MultiSelection", true);
            builder.AddAttribute(49, "AdornmentIcon", MenuIcon);
            builder.AddAttribute(50, "AdornmentColor", Color.Primary);
            builder.AddAttribute(51, "Value", model.SpecialMenu);
            builder.AddAttribute(52, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.SpecialMenu = value));
            builder.AddAttribute(53, "SelectedValues", opcionesMenu);
            builder.AddAttribute(54, "SelectedValuesChanged", EventCallback.Factory.Create<IEnumerable<string>>(this, value => opcionesMenu = value));
            builder.AddAttribute(55, "ChildContent", (RenderFragment)(itemsBuilder =>
            {
                // Every option reuses sequence numbers 56 to 59. This is allowed because they
                // repeat inside one loop at the same source position.
                foreach (var intolerancia in intolerancias)
                {
                    itemsBuilder.OpenComponent<MudSelectItem<string>>(56);
                    itemsBuilder.AddAttribute(57, "Value", intolerancia);
                    itemsBuilder.AddAttribute(58, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(59, intolerancia)));
                    itemsBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // The two branches use distinct sequence numbers (60 vs 67). When the flag flips, the
            // diff replaces the button and does not patch it. The thank-you button has no click
            // handler, so submitting again is not possible after success.
            if (isSuccessfulWriteToExcel)
            {
                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "d-flex align-center justify-center mt-8");
                builder.OpenComponent<MudButton>(62);
                builder.AddAttribute(63, "Variant", Variant.Filled);
                builder.AddAttribute(64, "Color", Color.Primary);
                builder.AddAttribute(65, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(66, "GRACIAS!")));
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(67, "div");
                builder.AddAttribute(68, "class", "d-flex align-center justify-center mt-8");
                builder.OpenComponent<MudButton>(69);
                builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
                builder.AddAttribute(71, "Variant", Variant.Filled);
                builder.AddAttribute(72, "Color", Color.Primary);
                builder.AddAttribute(73, "Disabled", !success);
                builder.AddAttribute(74, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(75, "ENVIAR")));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }


        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // JS interop is only available after the component has rendered. For that reason the
            // scroll to the top runs here, and only on the first render.
            if (firstRender && IsStartScrollWanted)
            {
                await JSRuntime.InvokeVoidAsync("scrollTo", 0, 0);
            }
        }

        /// <summary>
        /// When the workflow records the form, this sets the flag that swaps the send button for the
        /// thank-you button and shows a success snackbar; otherwise ENVIAR stays and an error shows.
        /// </summary>
        private async Task Submit()
        {
            // The flag is stored before the snackbar is shown. When the click's EventCallback
            // finishes, the re-render then picks up the new button state.
            isSuccessfulWriteToExcel = await WriteToExcel();
            if (isSuccessfulWriteToExcel)
            {
                Snackbar.Add($"Gracias por confirmar tu asistencia!", Severity.Success);
            }
            else
            {
                Snackbar.Add("No se ha podido enviar, inténtalo de nuevo", Severity.Error);
            }
        }


        private async Task SaveToDynamoDB()
        {
            model.AttendeeID = Guid.NewGuid().ToString();
        }

        private async Task<bool> WriteToExcel()
        {
            // Reads the target URL from the "Workflows:Asistencia" configuration key and passes it
            // to SendRequest as it is.
            var url = Configuration["Workflows:Asistencia"];
            // Null fields become empty strings, so all four keys are always present. With only
            // Name set to "A", the body is
            // {"Nombre":"A","Apellido":"","Email":"","Intolerancias-Menu":""}.
            var body = JsonSerializer.Serialize(new Dictionary<string, string>
            {
                ["Nombre"] = model.Name ?? string.Empty,
                ["Apellido"] = model.LastName ?? string.Empty,
                ["Email"] = model.Email ?? string.Empty,
                ["Intolerancias-Menu"] = model.SpecialMenu ?? string.Empty
            });
            // Passes through the helper's boolean result. Submit uses it as its only signal of
            // success or failure.
            if (await HTTPrequest.SendRequest(body, url))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
