// Stand-in for the Google Mobile Ads plug-in: the scripts only name its namespaces in using directives.
// A namespace reaches another assembly only through a type in it, hence the one internal marker.
namespace GoogleMobileAds.Api {

internal static class Marker {
}
}
