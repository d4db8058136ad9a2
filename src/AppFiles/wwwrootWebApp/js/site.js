// Write your own JavaScript for the site here; bundleconfig.json minifies it into site.min.js.
