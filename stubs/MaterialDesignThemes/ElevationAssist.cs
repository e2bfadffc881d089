// Stand-in for MaterialDesignThemes.Wpf (not served by the registry): only the members the module calls.
using System.Windows;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Níveis de elevação (sombra) de um elemento.
    /// </summary>
    public enum Elevation
    {
        Dp0
    }

    /// <summary>
    /// Propriedade anexada da elevação de um elemento.
    /// </summary>
    public static class ElevationAssist
    {
        public static readonly DependencyProperty ElevationProperty =
            DependencyProperty.RegisterAttached("Elevation", typeof(Elevation), typeof(ElevationAssist), new PropertyMetadata(Elevation.Dp0));

        public static void SetElevation(DependencyObject element, Elevation value) => element.SetValue(ElevationProperty, value);
    }
}
