// Namespaces that files import (with using) but take nothing from;
// declaring them is what lets those using lines compile.

namespace TordaRia.Wizard.Validation
{
}

namespace TordaRia.Obvotra.Properties
{
}

namespace TordaRia.Utilities
{
}

namespace TordaRia.Foundation
{
}

namespace TordaRia.Obvotra.Utility
{
}
